using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using TaltaVex.Device.Common;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Model;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using TaltaVex.Device.Services;
using TaltaVex.Device.Properties;
using Xamarin.Forms;

namespace TaltaVex.Device.ViewModel
{
    /// <summary>
    /// Lets the shopper choose, create or delete a wishlist and add a product to the chosen one.
    /// </summary>
    public class SelectWishlistViewModel : BaseViewModel
    {
        private readonly IWishListRepository _repository;
        private readonly WishlistHelper _wishlistHelper;
        string _selectedItem;
        int _currentStoreId;
        /// <summary>
        /// The setter always raises PropertyChanged, even when the new value equals the old one.
        /// </summary>
        public string SelectedItem { get { return _selectedItem; } set { _selectedItem = value; OnPropertyChanged(); } }
        public int CurrentStoreId { get { return _currentStoreId; } set { _currentStoreId = value; OnPropertyChanged(); } }
        WishListItem _wishListProductToAdd;
        /// <summary>
        /// The pending product stays here until it is replaced; nothing in these members clears it.
        /// </summary>
        public WishListItem WishListProductToAdd { get { return _wishListProductToAdd; } set { _wishListProductToAdd = value; OnPropertyChanged(); } }
        ObservableCollection<string> _items;
        /// <summary>
        /// Assigning a new collection notifies bindings through PropertyChanged; in-place edits
        /// notify through the collection itself.
        /// </summary>
        public ObservableCollection<string> Items { get { return _items; } set { _items = value; OnPropertyChanged(); } }

        public SelectWishlistViewModel()
        {
            
        }

        public ICommand Delete
        {
            // A new Command is created on every read of the property.
            get { return new Command(DeleteWishlist); }
        }
        
        public ICommand NavigateToWishlist
        {
            // Takes the wishlist name as a string command parameter.
            get { return new Command<string>(NavigateToWishlistAndAdd); }
        }

        private void WishlistViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        public ICommand ShowNewWishlistPopup
        {
            // Only forwards to PopupService, which shows the popup for a new wishlist.
            get { return new Command(PopupService.ShowNewPopup); }
        }

        private async void PopupViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void DeleteWishlist(object sender)
        {
           
        }

        private async void NavigateToWishlistAndAdd(string wishlist)
        {
            
        }

        private async void OpenWishlist(string name)
        {
           
        }

        private async void RefreshWishlists()
        {
        }
    }
}
