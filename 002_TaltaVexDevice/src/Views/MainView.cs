using System;
using System.Threading.Tasks;
using TaltaVex.Device.Controls;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;

namespace TaltaVex.Device.Views
{
    public partial class MainView : MainViewXaml
    {
        /// <summary>
        /// Nothing happens on appearing beyond the base class; loading is driven by the view model.
        /// </summary>
        public MainView()
            : base()
        {
			InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

		protected override void OnErrorInitializing (object sender, ErrorInitializingArgs args)
		{
			// Only connectivity errors are handled; other error types are ignored on this page.
			if(args.ErrorType == ErrorInitializingType.Connectivity)
			{
				// The retry waits 1.5 seconds before initializing again, giving the connection
				// time to come back.
				this.ViewModel.SetAsOfflineView(async () => {
						await Task.Delay(1500);
						this.ViewModel.InitializeAsync();
					});
			}
		}
    }

    public class MainViewXaml : BaseContentPage<MainViewModel>
    {

    }
}
