/*
 * Builds the feedback form page and gives its view model three actions that move keyboard focus to
 * the name, email or message field.
 */
using Xamarin.Forms;
using TaltaVex.Device.ViewModel.Feedback;

namespace TaltaVex.Device.Views.Feedback
{
	public partial class FeedbackFormView : FeedbackFormViewXaml
	{
		public FeedbackFormView ()
		{
			InitializeComponent ();
			// These are set after InitializeComponent, since the named fields exist only once the
			// XAML is loaded.
			ViewModel.FocusName = () => NameEntry.Focus();
			ViewModel.FocusEmail = () => EmailEntry.Focus();
			ViewModel.FocusMessage = () => MessageEditor.Focus();
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();
		}

		protected override void OnDisappearing () 
		{
			base.OnDisappearing ();
		}
	}

	public class FeedbackFormViewXaml : BaseContentPage<FeedbackFormViewModel> { }
}
