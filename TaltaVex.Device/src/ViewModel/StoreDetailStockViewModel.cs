using System.Collections.Generic;
using System.Linq;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Entities;

namespace TaltaVex.Device.ViewModel
{
    /// <summary>
    /// A product's stock and shelves in one store.
    /// </summary>
    public class StoreDetailStockViewModel : BaseViewModel
    {
        public StockHouse StockHouse { get; set; }

        public string Distance { get; set; }

        public string StoreName { get; set; }

        public string StockText => StockHouse?.Stock == null ? LocalizationResources.UnknownStockError : StockHouse.Stock.Quantity <= 0 ? LocalizationResources.OutOfStock : StockHouse.Stock.Quantity + " " + LocalizationResources.InStock;

        public string ShelfText => string.Join(", ", StockHouse?.Shelves?.Select(s => s.ShelfName + " " + s.ShelfNumber) ?? Enumerable.Empty<string>());
    }

    /// <summary>What a store has of a product: where it stands and how many there are.</summary>
    public class StockHouse
    {
        public List<ShelfItem> Shelves { get; set; }

        public StockBalance Stock { get; set; }
    }
}
