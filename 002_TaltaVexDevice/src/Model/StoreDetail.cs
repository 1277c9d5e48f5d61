using System.Collections.Generic;
using TaltaVex.Device.Core.Data;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Entities.Store;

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
                // _storeStatus is defined outside this file. NoStockInfo gives no icon at all.
                if (_storeStatus == StoreStatus.NoStockInfo) return null;

                // Depends on the numeric enum values: any status below 100 shows red and anything
                // else shows green.
                if ((int)_storeStatus < 100) return "red_stockStatus.png";

                return "green_stockStatus.png";
            }
        }

        public string StockText
        {
            get
            {
                // Each known status maps to a localized text. NoStockInfo and any unlisted value
                // give an empty string.
                switch (_storeStatus)
                {
                    case StoreStatus.NotConnectedToStock: return AppResources.AppResources.StockStatusNotAvailable;
                    case StoreStatus.NoStock: return AppResources.AppResources.StockStatus0;
                    case StoreStatus.AvailableForSale1MTPlus: return AppResources.AppResources.StockStatusMTplus1;
                    case StoreStatus.AvailableForSale1MT: return AppResources.AppResources.StockStatus1;
                    case StoreStatus.AvailableForSale2MT: return AppResources.AppResources.StockStatus2;
                    case StoreStatus.AvailableForSale3MTPlus: return AppResources.AppResources.StockStatus3plus;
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
}
