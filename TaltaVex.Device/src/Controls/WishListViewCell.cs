/*
 * A wishlist cell that dims its grid to 0.7 opacity unless the bound model's product is in stock.
 * A null model, a null product or a false stock flag all count as not in stock.
 */
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WishListViewCell : ViewCell
    {
        private WishListItemModel ViewModel => BindingContext as WishListItemModel;

        public WishListViewCell()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            grid.Opacity = ViewModel?.Product?.IsInStock == true ? 1.0 : 0.7;
        }
    }
}
