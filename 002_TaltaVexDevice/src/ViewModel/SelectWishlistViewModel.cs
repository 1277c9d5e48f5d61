using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Autofac;
using TaltaVex.Device.Common;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Model;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using TaltaVex.Device.Services;
using Xamarin.Forms;
using TaltaVex.Device.Properties;

namespace TaltaVex.Device.ViewModel
{
    /// <summary>
    /// Backs the screen where the shopper picks a wishlist, creates or deletes one, and adds a
    /// product to the chosen list.
    /// </summary>
    public class SelectWishlistViewModel : BaseViewModel
    {
        readonly IWishListRepository _repository;
        readonly WishlistHelper _wishlistHelper;
        string _selectedItem;
        int _currentStoreId;
        /// <summary>
        /// Every setter raises PropertyChanged even when the value is unchanged, so bound views
        /// refresh on each assignment.
        /// </summary>
        public string SelectedItem { get { return _selectedItem; } set { _selectedItem = value; OnPropertyChanged(); } }
        public int CurrentStoreId { get { return _currentStoreId; } set { _currentStoreId = value; OnPropertyChanged(); } }
        WishListItem _wishListProductToAdd;
        /// <summary>
        /// Holds the product to add; it stays set until replaced, so it can reach whichever
        /// wishlist the shopper opens next.
        /// </summary>
        public WishListItem WishListProductToAdd { get { return _wishListProductToAdd; } set { _wishListProductToAdd = value; OnPropertyChanged(); } }

        ObservableCollection<string> _items;
        /// <summary>
        /// Replacing the whole collection raises PropertyChanged for Items; editing it in place
        /// relies on the collection's own change events instead.
        /// </summary>
        public ObservableCollection<string> Items { get { return _items; } set { _items = value; OnPropertyChanged(); } }

        public SelectWishlistViewModel()
        {
        }

        /// <summary>
        /// Each read builds a new Command, so a binding that reads it twice gets two different
        /// instances.
        /// </summary>
        public ICommand Delete
        {
            get { return new Command(DeleteWishlist); }
        }
        
        public ICommand NavigateToWishlist
        {
            // The bound command parameter must be a string; it is passed on as the wishlist name.
            get { return new Command<string>(NavigateToWishlistAndAdd); }
        }

        void WishlistViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        public ICommand ShowNewWishlistPopup
        {
            // Opening the popup is handed straight to PopupService; this view model adds no logic
            // of its own.
            get { return new Command(PopupService.ShowNewPopup); }
        }

        async void PopupViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        void DeleteWishlist(object sender)
        {
        }

        async void NavigateToWishlistAndAdd(string wishlist)
        {
        }

        async void OpenWishlist(string name)
        {
        }

        async void RefreshWishlists()
        {
        }

    }
}
