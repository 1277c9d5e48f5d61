/*
 * A base slide-in page whose overrides only forward to SlideInContentPage; unlike
 * MainBaseContentPage, it leaves the status bar color unchanged when a page disappears.
 */
using Autofac;

using Xamarin.Forms;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Controls.SlideIn;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;

namespace TaltaVex.Device.Views
{
	public class MainBaseSlideInContentPage : SlideInContentPage
	{
		public MainBaseSlideInContentPage () : base()
		{

		}

		public bool HasInitialized { private set; get; }

		protected override void OnAppearing()
		{
			base.OnAppearing ();
		}

		protected override void OnDisappearing ()
		{
			base.OnDisappearing ();
		}
    }
}
