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
        private bool _loadStarted;

        public MainView()
            : base()
        {
			InitializeComponent();
        }

        /// <summary>
        /// The page loads when it first appears; a retry from the offline page loads it again.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (!_loadStarted)
            {
                _loadStarted = true;
                this.ViewModel.InitializeAsync();
            }
        }

		protected override void OnErrorInitializing (object sender, ErrorInitializingArgs args)
		{
			// The view model is shared by every home page built; only the one shown tells of the error.
			if (!(RootView.Current?.Detail is NavigationPage shown && shown.RootPage == this))
				return;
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
