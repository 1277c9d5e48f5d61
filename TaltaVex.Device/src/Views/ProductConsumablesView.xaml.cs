/*
 * Shows the consumables for a product as a tab page whose view model is initialized only when
 * OnSelected finds it active and not yet initialized. Selecting or tapping a row opens that
 * product through PageFactory, since selection is forwarded into the tap handler. The
 * add-to-shopping-list event hands its product to the view model before the wish-list command
 * runs.
 */
using System;
using System.Threading.Tasks;
using TaltaVex.Device.Controls;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Services;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductConsumablesView : ProductConsumablesViewXaml, ITabPage
    {
        public ProductConsumablesView()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
        }

        public void OnSelected()
        {
            // InitializeAsync is not awaited, so OnSelected returns before loading ends; the
            // IsInitialized check stops later selections from starting it again.
            if (!this.ViewModel.IsInitialized && this.ViewModel.IsActive)
                this.ViewModel.InitializeAsync();
        }

        private async void OnAddToShoppingList(object sender, ProductEventArgs e)
        {
           // The view model asks before it adds the product to a wish list; async void means any
           // exception it throws is not seen by the caller.
           this.ViewModel.Product = e.Product;
           this.ViewModel.AddToWishList.Execute(null);
           await Task.CompletedTask;
        }

        public void OnItemSelected(object sender, Xamarin.Forms.SelectedItemChangedEventArgs e)
        {
            // Selection is rewrapped as a tap with no group so both paths share one handler; a
            // cleared selection passes a null item on.
            OnItemTapped(sender, new Xamarin.Forms.ItemTappedEventArgs(null, e.SelectedItem));
        }
        public void OnItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            // The cast throws if a row's item is not an Entities.Product, and a null item reaches
            // ShowProduct as null.
            PageFactory.Current.ShowProduct((Entities.Product)e.Item);
        }

        protected override void OnErrorInitializing(object sender, Model.ErrorInitializingArgs args)
        {
        }
    }
    
    public class ProductConsumablesViewXaml : BaseContentPage<ProductConsumablesViewModel>
    {
    }
}
