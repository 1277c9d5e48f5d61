using Autofac;
using TaltaVex.Device.Model;
using TaltaVex.Device.Core.Logging;
using TaltaVex.Device.ViewModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using System;
using System.ComponentModel;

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
            _viewModel.PropertyChanged += OnProductLoaded;
        }

        /// <summary>
        /// Each tab is given the product, and the tab shown loads what it shows of it.
        /// </summary>
        void OnProductLoaded(object sender, PropertyChangedEventArgs e)
        {
            if (_viewModel.ProductDetail == null)
                return;
            foreach (var tab in Children)
            {
                if (tab.BindingContext is IProductTabViewModel productTab)
                {
                    productTab.ProductDetail = _viewModel.ProductDetail;
                    ((BaseViewModel)tab.BindingContext).IsActive = true;
                    // The overview shows the favourite store's price and stock, so a product
                    // loaded anew, as after a change of store, is shown anew.
                    if (tab is ProductOverviewView)
                        ((BaseViewModel)tab.BindingContext).IsInitialized = false;
                }
            }
            (CurrentPage as ITabPage)?.OnSelected();
        }

        void OnErrorInitializing(object sender, ErrorInitializingArgs args)
        {
            // DisplayAlert must run on the UI thread, so the task is created cold and only run
            // by the main-thread dispatch, on that thread.
            var task = new Task(async () => {
                // DisplayAlert returns true for the accept button, so only then is the product
                // page popped.
                if(await DisplayAlert(args.Title, args.Message, "ok", args.CancelText))
                    await Navigation.PopAsync();
            });
            Dispatcher.BeginInvokeOnMainThread(task.RunSynchronously);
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
