/*
 * Lays out a store's stock details in code. The title and each label are bound by property name to
 * StoreDetailStockViewModel, so they stay empty until such a view model is the binding context.
 */
using TaltaVex.Device.AppResources;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;

namespace TaltaVex.Device.Views
{
    /// <summary>
    /// A product's stock and shelf in one store.
    /// </summary>
    public class StoreDetailStockView : BaseContentPage<StoreDetailStockViewModel>
    {
        public StoreDetailStockView()
        {
            // The page title and the first label both follow StoreName.
            SetBinding(TitleProperty, new Binding(nameof(StoreDetailStockViewModel.StoreName)));
            var store = new Label();
            store.SetBinding(Label.TextProperty, nameof(StoreDetailStockViewModel.StoreName));
            var distance = new Label();
            distance.SetBinding(Label.TextProperty, nameof(StoreDetailStockViewModel.Distance));
            var stock = new Label();
            // StockText already chooses between unknown, out of stock and a count, so the label
            // just shows it.
            stock.SetBinding(Label.TextProperty, nameof(StoreDetailStockViewModel.StockText));
            var shelf = new Label();
            // The format wraps the joined shelves. For example, shelves "A" 3 and "B" 7 give the
            // localized Shelf text followed by ": A 3, B 7".
            shelf.SetBinding(Label.TextProperty, new Binding(nameof(StoreDetailStockViewModel.ShelfText), stringFormat: LocalizationResources.Shelf + ": {0}"));
            Content = new StackLayout { Padding = 16, Children = { store, distance, stock, shelf } };
        }
    }
}
