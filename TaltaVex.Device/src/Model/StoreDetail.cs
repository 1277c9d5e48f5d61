using System.Collections.Generic;
using System.Linq;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Core.Data;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Entities.Store;
using Xamarin.Forms.Maps;

namespace TaltaVex.Device.Model
{
    /// <summary>
    /// This class is a view of a Store item and is used in the StoreDetailpage.
    /// </summary>
    public partial class StoreDetail : ObservableObject
    {
        private int _id;
        private string _name;
        private string _imageUrl;
        private string _countryCode;
        private string _city;
        private string _phoneNumber;
        private List<OpeningHours> _openingHours;
        private List<HolidayHours> _holidayHours;
        private Position _position;
        private string _address;
        /// <summary>
        /// Public backing field, so it can be changed without going through the property.
        /// </summary>
        public string _favoriteStoreImageUrl;
        private double _distance;
        private string _distanceText;
        private bool _showDistance;
        private StockBalance _stock;

        private bool _stockUpdated;
        private bool _isLoadingStockStatus;

        /// <summary>
        /// A view of the store; null gives an empty one, to be filled by <see cref="ApplyValues"/>.
        /// </summary>
        public StoreDetail(SalesChannel store)
        {
            if (store == null)
                return;
            Store = store;
            _id = store.Id;
            _name = store.Name;
            _city = store.Address?.City ?? store.City;
            _phoneNumber = store.Phone;
            _openingHours = store.OpeningHours;
            _holidayHours = store.HolidayHours;
            _position = new Position(store.Latitude, store.Longitude);
            _address = store.Address == null ? null : store.Address.Street + ", " + store.Address.ZipCode + " " + store.Address.City;
            _distance = store.Distance;
        }

        /// <summary>The store itself.</summary>
        public SalesChannel Store { get; private set; }

        public string Phone => _phoneNumber;

        public int SalesUnitId => _id;

        public string SalesUnitName => _name;

        /// <summary>The distance from the device, as "1,2 km".</summary>
        public string DistanceString => (_distance / 1000).ToString("0.0") + " " + LocalizationResources.DistanceUnit;

        /// <summary>Whether the product is on a wish list, in a list of stock per store.</summary>
        public ProductStatus WishListStatus { get; set; }

        /// <summary>The stock of the product in this store, by how much is left.</summary>
        private StoreStatus StockLevel => _stock == null ? StoreStatus.NoStockInfo
            : _stock.Quantity <= 0 ? StoreStatus.NoStock
            : _stock.Quantity == 1 ? StoreStatus.AvailableForSale1MT
            : _stock.Quantity == 2 ? StoreStatus.AvailableForSale2MT
            : StoreStatus.AvailableForSale3MTPlus;

        /// <summary>
        /// Takes the other view's values, so that what is bound to this one shows them.
        /// </summary>
        public void ApplyValues(StoreDetail other)
        {
            Store = other.Store;
            Id = other.Id;
            Name = other.Name;
            City = other.City;
            PhoneNumber = other.PhoneNumber;
            OpeningHours = other.OpeningHours;
            HolidayHours = other.HolidayHours;
            Position = other.Position;
            Address = other.Address;
            Distance = other.Distance;
            OnPropertyChanged(string.Empty);
        }

        /// <summary>Whether this is the favourite store that the settings hold.</summary>
        public bool IsFavorite()
        {
            return Core.Data.Utils.SettingsManager.GetValueOrDefault<long>(StorageKey.FavoriteStoreId, 0) == _id;
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string ImageUrl
        {
            get { return _imageUrl; }
            set { _imageUrl = value; }
        }

        public string CountryCode
        {
            get { return _countryCode; }
            set { _countryCode = value; }
        }

        public string City
        {
            get { return _city; }
            set { _city = value; }
        }

        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set { _phoneNumber = value; }
        }

        public List<OpeningHours> OpeningHours
        {
            get { return _openingHours; }
            set { _openingHours = value; }
        }

        public List<HolidayHours> HolidayHours
        {
            get { return _holidayHours; }
            set { _holidayHours = value; }
        }

        public Position Position
        {
            get { return _position; }
            set { _position = value; }
        }

        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        public string FavoriteStoreImageUrl
        {
            get { return _favoriteStoreImageUrl; }
            set { _favoriteStoreImageUrl = value; }
        }

        public double Distance
        {
            get { return _distance; }
            set { _distance = value; }
        }

        public string DistanceText
        {
            get { return _distanceText; }
            set { _distanceText = value; }
        }

        public bool ShowDistance
        {
            get { return _showDistance; }
            set { _showDistance = value; }
        }

        public StockBalance Stock
        {
            get { return _stock; }
            set { _stock = value; }
        }

        public bool StockUpdated
        {
            get { return _stockUpdated; }
            set { _stockUpdated = value; }
        }

        public string StockIcon
        {
            get
            {
                // NoStockInfo gives no icon at all.
                if (StockLevel == StoreStatus.NoStockInfo) return null;

                // Any status below the first one for sale shows red and anything else shows green.
                if (StockLevel < StoreStatus.AvailableForSale1MT) return "red_stockStatus.png";

                return "green_stockStatus.png";
            }
        }

        public string StockText
        {
            get
            {
                // Each known status maps to a localized text. NoStockInfo and any unlisted value
                // give an empty string.
                switch (StockLevel)
                {
                    case StoreStatus.NotConnectedToStock: return LocalizationResources.UnknownStockError;
                    case StoreStatus.NoStock: return LocalizationResources.OutOfStock;
                    case StoreStatus.AvailableForSale1MTPlus: return LocalizationResources.LowStock;
                    case StoreStatus.AvailableForSale1MT: return LocalizationResources.LowStock;
                    case StoreStatus.AvailableForSale2MT: return LocalizationResources.LowStock;
                    case StoreStatus.AvailableForSale3MTPlus: return LocalizationResources.InStock;
                    case StoreStatus.NoStockInfo: return string.Empty;
                }

                return string.Empty;
            }
        }

        public bool IsLoadingStockStatus
        {
            get { return _isLoadingStockStatus; }
            set { _isLoadingStockStatus = value; }
        }
    }

    /// <summary>
    /// How much of a product a store has; below 100, none that can be sold.
    /// </summary>
    public enum StoreStatus
    {
        NoStockInfo = -1,
        NotConnectedToStock = 0,
        NoStock = 1,
        AvailableForSale1MT = 100,
        AvailableForSale1MTPlus = 101,
        AvailableForSale2MT = 102,
        AvailableForSale3MTPlus = 103
    }

    /// <summary>
    /// Whether a product is on a wish list already.
    /// </summary>
    public enum ProductStatus
    {
        Inlagd,
        Tillagd
    }
}
