using Autofac;

using Xamarin.Forms;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Model;
using TaltaVex.Device.Helpers;
using System.Runtime.CompilerServices;

namespace TaltaVex.Device.Views
{
	public class MainBaseContentPage : ContentPage
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MainBaseContentPage () : base()
		{

		}

		public bool HasInitialized { [MethodImpl(MethodImplOptions.NoInlining)] private set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnAppearing()
		{
			base.OnAppearing ();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnDisappearing ()
		{
			base.OnDisappearing ();

			// Runs after base.OnDisappearing, so every page leaving the screen resets the status
			// bar colour, unless an override skips this base call.
			ThemeHelper.ResetStatusBarColor ();
		}
    }
}
