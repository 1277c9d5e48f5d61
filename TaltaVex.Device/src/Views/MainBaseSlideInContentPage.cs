using Autofac;

using Xamarin.Forms;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Controls.SlideIn;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using System.Runtime.CompilerServices;

namespace TaltaVex.Device.Views
{
	public class MainBaseSlideInContentPage : SlideInContentPage
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MainBaseSlideInContentPage () : base()
		{

		}

		/// <summary>
		/// The setter is private, so only this class can change HasInitialized.
		/// </summary>
		public bool HasInitialized { [MethodImpl(MethodImplOptions.NoInlining)] private set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnAppearing()
		{
			base.OnAppearing ();
		}

		/// <summary>
		/// Unlike MainBaseContentPage, disappearing here leaves the status bar colour as it is.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnDisappearing ()
		{
			base.OnDisappearing ();
		}
    }
}
