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
            if (!this.ViewModel.IsInitialized && this.ViewModel.IsActive)
                this.ViewModel.InitializeAsync();
        }

        private async void OnAddToShoppingList(object sender, ProductEventArgs e)
        {
           // InitializeViewModel runs on a worker thread, and the handler returns once it
           // completes; async void means any exception it throws is not seen by the caller.
           await Task.Factory.StartNew(InitializeViewModel);
        }

        public void OnItemSelected(object sender, Xamarin.Forms.SelectedItemChangedEventArgs e)
        {
            ((Xamarin.Forms.ListView)sender).SelectedItem = null;
        }
        public void OnItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            PageFactory.Current.ShowProduct((Entities.Product)e.Item);
        }

        protected override void OnErrorInitializing(object sender, Model.ErrorInitializingArgs args)
        {
        }
    }
    
    /// <summary>
    /// Non-generic base so that XAML can derive from
    /// BaseContentPage&lt;ProductConsumablesViewModel&gt;.
    /// </summary>
    public class ProductConsumablesViewXaml : BaseContentPage<ProductConsumablesViewModel>
    {
    }
}
