/*
 * A list cell that shares the SearchViewModel of its parent list and handles the add action. The
 * IDevice service is resolved from the app container before InitializeComponent runs. OnAdd first
 * asks the view model for the store source. If the answer is not web shop only, it adds to the
 * wishlist. Otherwise it hides the add button, shows the offline web store status and restyles the
 * wishlist label. Both branches end by running the add animation.
 */
using System;
using Autofac;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Core.Device;

namespace TaltaVex.Device.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductListViewCell : ViewCell
    {
        private SearchViewModel _viewModel;
        private readonly IDevice _device;

        private SearchViewModel ViewModel
        {
            set
            {
                _viewModel = value;
            }
        }

        public ProductListViewCell()
        {

            _device = AppContainer.Container.Resolve<IDevice>();
            InitializeComponent();
        }

        /// <summary>
        /// On each non-null binding context, the list's context is stored as the SearchViewModel
        /// and its ProductSelected is reset to false. A null context is ignored.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext != null && Parent?.BindingContext is SearchViewModel viewModel)
            {
                ViewModel = viewModel;
                _viewModel.ProductSelected = false;
            }
        }

        /// <summary>
        /// This handler depends on OnBindingContextChanged having stored the view model; a tap that
        /// comes before that reaches a null _viewModel.
        /// </summary>
        public async void OnAdd(object sender, EventArgs e)
        {
            bool isWebShopOnly = await _viewModel.AskStoreSource();

            if (!isWebShopOnly)
            {
                await _viewModel.AddToWishlist(sender);
                _viewModel.AnimateToAdd();

            }
            else
            {
                Add.IsVisible = false;
                StockStatusOfflineWebStore.IsVisible = true;
                AddToWishlistLabel.BackgroundColor = Color.FromHex("#522785");
                AddToWishlistLabel.Text = "Add to Wishlist" + "";
                AddToWishlistLabel.Scale = 1;
                _viewModel.AnimateToAdd();
            }


        }
    }
}
