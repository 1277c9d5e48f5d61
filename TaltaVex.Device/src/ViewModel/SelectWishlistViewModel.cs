/*
 * Lets the user pick a wishlist for a pending product, or delete one. List names come from the
 * keys of the repository's dictionary and are reloaded on initialisation and after each delete.
 * Three routes lead into NavigateToWishlistAndAdd: the NavigateToWishlist command, the popup's
 * selection message, and a change of the popup view model's new-list name. Each route adds
 * WishListProductToAdd when it is set, clears it, makes the list active and opens the wishlist
 * menu, so the pending product must be set before any of them runs or the list simply opens.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Autofac;
using System.Linq;
using System.Threading.Tasks;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using TaltaVex.Device.Services;
using TaltaVex.Device.Views;
using Xamarin.Forms;

namespace TaltaVex.Device.ViewModel
{
    public class SelectWishlistViewModel : BaseViewModel
    {
        private readonly IWishListRepository _repository;
        private readonly WishlistHelper _wishlistHelper;
        string _selectedItem;
        int _currentStoreId;
        public string SelectedItem { get { return _selectedItem; } set { _selectedItem = value; OnPropertyChanged(); } }
        public int CurrentStoreId { get { return _currentStoreId; } set { _currentStoreId = value; OnPropertyChanged(); } }
        /// <summary>
        /// Product waiting to be added; while it is null, choosing a list only opens it.
        /// </summary>
        WishListItem _wishListProductToAdd;
        public WishListItem WishListProductToAdd { get { return _wishListProductToAdd; } set { _wishListProductToAdd = value; OnPropertyChanged(); } }

        ObservableCollection<string> _items;
        /// <summary>
        /// Replaced as a whole on each refresh rather than edited in place.
        /// </summary>
        public ObservableCollection<string> Items { get { return _items; } set { _items = value; OnPropertyChanged(); } }

        /// <summary>
        /// A list chosen in the view, or one created through the popup, gets the product.
        /// </summary>
        public SelectWishlistViewModel()
        {
            _repository = _container.Resolve<IWishListRepository>();
            _wishlistHelper = new WishlistHelper();
            // The message carries the chosen list name, which is handed on unchanged.
            MessagingCenter.Subscribe<string>(this, PopupView.WishlistSelectedMessage, NavigateToWishlistAndAdd);
            // Listening on the resolved popup view model lets a list created in the popup receive
            // the pending product.
            _container.Resolve<PopupViewModel>().PropertyChanged += PopupViewModelOnPropertyChanged;
        }

        /// <summary>The lists to choose among.</summary>
        protected override Task OnInitializeAsync()
        {
            RefreshWishlists();
            return Task.CompletedTask;
        }

        public ICommand Delete
        {
            // The parameter is the list name; it is cast to string, so any other non-null type
            // throws.
            get { return new Command(DeleteWishlist); }
        }
        
        public ICommand NavigateToWishlist
        {
            get { return new Command<string>(NavigateToWishlistAndAdd); }
        }

        void WishlistViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        public ICommand ShowNewWishlistPopup
        {
            get { return new Command(PopupService.ShowNewPopup); }
        }

        private async void PopupViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A list that the popup created gets the product.
            if (e.PropertyName == nameof(PopupViewModel.NewWishlistAddedName))
                NavigateToWishlistAndAdd(((PopupViewModel)sender).NewWishlistAddedName);
        }

        private async void DeleteWishlist(object wishlistName)
        {
            await _repository.DeleteWishList((string)wishlistName);
            // Refreshed only after the delete completes, so the removed name does not come back.
            RefreshWishlists();
        }

        /// <summary>
        /// The product waiting is put on the list, which is then shown; an article on it already
        /// is told so.
        /// </summary>
        private async void NavigateToWishlistAndAdd(string wishlist)
        {
            if (WishListProductToAdd != null)
                await _wishlistHelper.AddToWishlist(WishListProductToAdd, wishlist);
            // Cleared even when no add happened, so the product is added at most once.
            WishListProductToAdd = null;
            OpenWishlist(wishlist);
        }

        private async void OpenWishlist(string name)
        {
            // The active list is set first so it is in place when the wishlist menu opens.
            _wishlistHelper.SetActiveWishlist(name);
            await RootView.Current.HandleMenuOptionSelectedAsync(MenuType.WishList);
        }

        private async void RefreshWishlists()
        {
            // For example, a dictionary with keys "Home" and "Gifts" yields two items in the order
            // the keys enumerate.
            Items = new ObservableCollection<string>((await _repository.GetAllWishListsAsync()).Keys);
        }

    }
}
