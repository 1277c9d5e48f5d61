using Autofac;
using TaltaVex.Device.Model;
using TaltaVex.Device.Core.Logging;
using TaltaVex.Device.ViewModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using System;
using TaltaVex.Device.Core.Threading;

namespace TaltaVex.Device.Views
{
    using Controls;
    public partial class ProductMainView : ExtendedTabbedPage
    {
        ProductMainViewModel _viewModel;
        readonly ILogger _logger;
        ProductMainViewModel ViewModel
        {
            get { return BindingContext as ProductMainViewModel; }
        }
        /// <summary>
        /// articleId is passed straight to the view model; failures come back through
        /// ErrorInitializing.
        /// </summary>
        public ProductMainView(long articleId)
        {
            InitializeComponent();
            _logger = AppContainer.Container.Resolve<ILogger>();

            _viewModel = new ProductMainViewModel(articleId);
            _viewModel.ErrorInitializing += OnErrorInitializing;
            var viewModelBinding = new Binding() { Source = _viewModel };
            this.SetBinding(BindingContextProperty,viewModelBinding);
        }

        void OnErrorInitializing(object sender, ErrorInitializingArgs args)
        {
            // DisplayAlert must run on the UI thread, so the task is created cold and only started
            // from the main-thread dispatch.
            var task = new Task(async () => {
                bool result = await DisplayAlert(args.Title, args.Message, "ok", args.CancelText);
                // DisplayAlert returns true for the accept button, so only then is the product
                // page popped.
                if(result == true)
                    await Navigation.PopAsync();
            });
            Dispatcher.BeginInvokeOnMainThread(task.Start);
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Not awaited, so OnAppearing returns before the refresh is queued.
            Initialize();
        }

        async void Initialize() {
            
            // The command runs on the UI thread each time the page appears, so returning from
            // another tab or page refreshes again.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => _viewModel.RefreshCommand.Execute(null));
            
        }

        void ProductMainView_CurrentPageChanged ()
        {
        }
    }
}
