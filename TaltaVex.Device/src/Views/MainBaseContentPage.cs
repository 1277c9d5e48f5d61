/*
 * A base content page whose only added behavior is to reset the status bar color through
 * ThemeHelper each time a page disappears.
 */
using Autofac;

using Xamarin.Forms;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Model;
using TaltaVex.Device.Helpers;

namespace TaltaVex.Device.Views
{
	public class MainBaseContentPage : ContentPage
	{
		public MainBaseContentPage () : base()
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

			ThemeHelper.ResetStatusBarColor ();
		}
    }
}
