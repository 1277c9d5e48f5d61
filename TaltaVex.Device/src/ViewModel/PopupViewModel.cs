/*
 * Backs a popup that saves a shopping list under a name the user enters, either as a copy of a
 * list shared from the server or as a new empty wishlist. LoadFromServer sets a flag and fetches
 * the shared list and its products, priced for the favourite store. Then, on the main thread, it
 * clears IsLoadingData, announces every property and raises SharedShoppinglistExist.
 * SaveNewWishlist chooses its branch from that flag. CloseDialog clears the flag and the products
 * and pops the modal; failures show an error toast and are logged.
 */
namespace TaltaVex.Device.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows.Input;
    using AppResources;
    using Autofac;
    using Core.Data.Utils;
    using Core.Storage;
    using Core.Repositories;
    using Core.Services;
    using Entities;
    using Extensions;
    using Helpers;
    using Model;
    using Services;
    using Xamarin.Forms;

    public class PopupViewModel : BaseViewModel
    {
        #region Fields

        private readonly WishlistHelper _wishlistHelper;

        private readonly IWishListRepository _wishListRepository;

        private readonly IProductRepository _productRepository;

        private List<Product> _products;

        private ShareShoppingList _sharedShoppingList;

        /// <summary>
        /// Set at the start of LoadFromServer even when the fetch then fails. Cleared by
        /// CloseDialog and by a successful save from the shared list.
        /// </summary>
        private bool _isLoadFromServer;

        private bool _isLoadingData;

        private string _sharedShoppingListName;

        private EventHandler<SharedShoppinglistExistEventArgs> _sharedShoppinglistExistDelegate;

        private string _newWishlistAddedName;

        /// <summary>
        /// Supplied by the view through ShowWishlistExistsToast; the command must not run before it
        /// is set.
        /// </summary>
        private Action _showWishlistExistsToast;

        #endregion

        #region Properties

        public bool IsLoadingData
        {
            get
            {
                return this._isLoadingData;
            }
            // No notification here; LoadSharedShoppinglistHasChanged announces all properties
            // after setting it.
            set
            {
                this._isLoadingData = value;
            }
        }

        public string SharedShoppingListName
        {
            get
            {
                return this._sharedShoppingListName;
            }
            set
            {
                this._sharedShoppingListName = value;
            }
        }

        public bool IsNotLoadingData => !this.IsLoadingData;

        /// <summary>The products of the shared list.</summary>
        public List<Product> Products => this._products;

        public string NewWishlistAddedName
        {
            get
            {
                return this._newWishlistAddedName;
            }
            set
            {
                this._newWishlistAddedName = value;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Add and remove swap the delegate with Interlocked.CompareExchange and retry when another
        /// thread changed it in between, so concurrent subscriptions are not lost.
        /// </summary>
        public event EventHandler<SharedShoppinglistExistEventArgs> SharedShoppinglistExist
        {
            add
            {
                bool executed;

                var handler = this._sharedShoppinglistExistDelegate;

                do
                {
                    var initial = handler;
                    var combined = Delegate.Combine(initial, value) as EventHandler<SharedShoppinglistExistEventArgs>;
                    handler = Interlocked.CompareExchange(ref this._sharedShoppinglistExistDelegate, combined, initial);

                    executed = ReferenceEquals(handler, initial);
                }
                while (executed == false);
            }

            remove
            {
                bool executed;

                var handler = this._sharedShoppinglistExistDelegate;

                do
                {
                    var initial = handler;
                    var combined = Delegate.Remove(initial, value) as EventHandler<SharedShoppinglistExistEventArgs>;
                    handler = Interlocked.CompareExchange(ref this._sharedShoppinglistExistDelegate, combined, initial);

                    executed = ReferenceEquals(handler, initial);
                }
                while (executed == false);
            }
        }

        #endregion

        #region Initialization

        public PopupViewModel()
        {
            this._wishlistHelper = new WishlistHelper();
            this._wishListRepository = _container.Resolve<IWishListRepository>();
            this._productRepository = _container.Resolve<IProductRepository>();

            this.ResetProducts();
            // A shared list is saved under the name given; else a new list of that name is made.
            this.SaveNewWishlist = new Command(() =>
            {
                if (this._isLoadFromServer)
                    this.AddShoppinglistFromShared();
                else
                    this.AddNewWishlist(this._sharedShoppingListName);
            });
            this.CancelAdd = new Command(this.CloseDialog);
            // The lambda reads the field when executed, so the view can set the action after
            // construction.
            this.ShowWishlistExistsToastCommand = new Command(() => this._showWishlistExistsToast());
        }

        private void ResetProducts()
        {
            this._products = new List<Product>();
        }

        #endregion

        #region Commands

        #region LoadFromServer

        /// <summary>
        /// Loads from server.
        /// </summary>
        /// <param name="shoppinglistId">Shoppinglist identifier.</param>
        public async void LoadFromServer(string shoppinglistId)
        {
            try
            {
                // Set before the fetch, so a save during or after loading takes the shared-list
                // branch.
                this._isLoadFromServer = true;
                this._sharedShoppingList = await this._wishListRepository.GetFromServer(shoppinglistId);

                // A null result leaves _sharedShoppingList null and Products unchanged.
                if (this._sharedShoppingList != null)
                {
                    var productIds = this._sharedShoppingList.ProductIds;

                    // The favourite store id defaults to 0 when none is stored and is narrowed
                    // from long to int.
                    this._products = (await this._productRepository.Refresh(productIds, (int)SettingsManager.GetValueOrDefault<long>(StorageKey.FavoriteStoreId, 0))).ToList();
                }
            }
            catch (Exception ex)
            {
                this.Error();
                this._logger?.LogExceptionWarning(ex);
            }


            // Runs after success and failure alike. It is sent to the main thread because it
            // raises property changes and the event the view handles.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(this.LoadSharedShoppinglistHasChanged);
        }

        #endregion

        #region SaveNewWishlist

        public ICommand SaveNewWishlist { get; }

        #endregion

        #region CancelAdd

        public ICommand CancelAdd { get; }

        #endregion

        #region ShowWishlistExistsToast

        /// <summary>
        /// Gets the show wishlist exists toast command.
        /// </summary>
        /// <value>The show wishlist exists toast command.</value>
        public ICommand ShowWishlistExistsToastCommand { get; }

        /// <summary>
        /// Sets the show wishlist exists toast.
        /// </summary>
        /// <value>The show wishlist exists toast.</value>
        public Action ShowWishlistExistsToast
        {
            set
            {
                this._showWishlistExistsToast = value;
            }
        }

        #endregion

        #endregion

        #region Exposed

        #region OnSharedShoppinglistExist

        public void OnSharedShoppinglistExist(object sender, SharedShoppinglistExistEventArgs args)
        {
            var handler = this._sharedShoppinglistExistDelegate;
            // The delegate is read once into a local, so a concurrent unsubscribe cannot leave it
            // null between the check and the call.
            handler?.Invoke(sender, args);
        }

        #endregion

        #endregion

        #region Overridden

        #region AddNewWishlist

        private async void AddNewWishlist(string name)
        {
            try
            {
                // Stored before the helper runs, so the field holds the attempted name even when
                // the helper refuses it; only success announces it.
                this._newWishlistAddedName = name;
                // A name that a list has already is refused.
                if (await this._wishlistHelper.AddNewWishlist(name))
                    this.OnPropertyChanged(nameof(this.NewWishlistAddedName));
                else
                    Toast.ShowInfoToast(LocalizationResources.WishlistAlreadyExist);
            }
            catch (Exception ex)
            {
                this.Error();
                this._logger?.LogExceptionWarning(ex);
            }
            finally
            {
                // The dialog closes in every case: success, a refused duplicate name or an error.
                Xamarin.Forms.Device.BeginInvokeOnMainThread(this.CloseDialog);
            }
        }
        #endregion

        #region AddShoppinglistFromShared

        private async void AddShoppinglistFromShared()
        {
            try
            {
                // Requires LoadFromServer to have found a list; otherwise this throws, and the
                // catch tells the user and logs it.
                this._sharedShoppingList.Name = this._sharedShoppingListName;

                // Saves the shared list under the new name, together with the products fetched for
                // it.
                await this._wishlistHelper.AddShoppingListFromSharedShoppinglist(this._sharedShoppingList, this._products);

                Toast.ShowInfoToast(LocalizationResources.WishlistDownloadedList);
                this._isLoadFromServer = false;
                // Only success closes the dialog; on failure it stays open with the shared list
                // still loaded.
                this.CloseDialog();
            }
            catch (Exception ex)
            {
                this.Error();
                this._logger?.LogExceptionWarning(ex);
            }
        }
        #endregion

        #region LoadSharedShoppinglistHasChanged

        private void LoadSharedShoppinglistHasChanged()
        {
            this.IsLoadingData = false;
            this.OnPropertyChanged(string.Empty);
            // The args carry no name.
            this.OnSharedShoppinglistExist(this, new SharedShoppinglistExistEventArgs());
        }
        #endregion

        /// <summary>Tells the user that the list could not be had.</summary>
        private void Error()
        {
            // Every failure uses the offline header text.
            Toast.ShowErrorToast(LocalizationResources.OfflineHeader);
        }

        /// <summary>
        /// The view model is shared, so a shared list that was not saved is let go: the next
        /// popup names a new list.
        /// </summary>
        private async void CloseDialog()
        {
            this._isLoadFromServer = false;
            // Products are reset before the modal is popped. The shared list object is kept, but
            // with the flag false a save takes the new-list branch instead.
            this.ResetProducts();
            await this.PopModalAsync();
        }

        #endregion
    }
}
