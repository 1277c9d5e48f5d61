/*
 * Shows the feedback page as its XAML lays it out.
 */
using Xamarin.Forms;

namespace TaltaVex.Device.Views.Feedback
{
	public partial class FeedbackView : ContentPage
	{
		public FeedbackView ()
		{
			InitializeComponent ();
		}
	}
}
