/*
 * Backs a shopping wish-list screen. It keeps the items of the active named list in _wishListItems
 * and mirrors them as WishListItemModel rows in WishListItemModelList, and its commands add
 * scanned or searched products, tick items picked, sort, share, switch, create and delete lists.
 * Init loads from the repository, has the helper refresh the active list's products, then loads
 * again. LoadItems is the reload path: it fetches every list, takes the active one by
 * _currentWishlist and rebuilds the rows. Adding or removing items changes only memory; storage is
 * written on picking, after a barcode lookup and when lists are deleted.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Common.Resources;
using TaltaVex.Device.Converters;
using TaltaVex.Device.Core;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Entities.Store;
using TaltaVex.Device.Extensions;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using TaltaVex.Device.Services;
using TaltaVex.Device.Views;
using Plugin.Permissions.Abstractions;
using Plugin.Share;
using Xamarin.Forms;

namespace TaltaVex.Device.ViewModel
{
    public partial class WishListViewModel : BaseViewModel
    {
        /// <summary>
        /// Name of the active list, the key for loading, saving and deleting; it starts as the
        /// helper's last used list and SetWishlist must change it before a reload that should show
        /// another list.
        /// </summary>
        private string _currentWishlist;
        private readonly IWishListRepository _wishListRepository;
        /// <summary>
        /// Items of the active list as read from the repository; the rows, the two sums and the
        /// layout flags are all derived from it.
        /// </summary>
        private IList<WishListItem> _wishListItems;
        private readonly IProductRepository _productRepository;
        private readonly IStorage _settings;
        private readonly IQRCodeScanner _scanner;
        /// <summary>
        /// Created on first read by DeleteAll and ConfirmDeleteAll and then reused, so each of
        /// those properties returns the same Command instance.
        /// </summary>
        private Command _deleteAllCommand;
        private Command _confirmDeleteAllCommand;
        private Command _closeView;
        private readonly IStores _stores;
        private bool _favStoreOverride;

        public bool NavigateUpInStack { set; private get; }
        public bool NavigateScan { set; private get; }
        public bool LoadFromServer { set; private get; }
        public string ShoppingListId { set; private get; }
        /// <summary>
        /// Decides the rows' sort flag in UpdateWishListItemModelList, but only when no member
        /// repository is present.
        /// </summary>
        public WishListSortOrder SortOrder { set; private get; }
        public Product ScanAddProduct { set; private get; }

        private IProductRepository _prodRepo;
        public int _salesChannelId;

        public int SalesChannelId
        {
            get { return _salesChannelId; }
            // Written only by SetCurrentStore, and it raises no change notice.
            private set
            {
                _salesChannelId = value;
            }
        }
        public bool _showEmptyLayout;

        private bool _isSharing;

        /// <summary>
        /// Neither this nor ShowListLayout raises a notice in its setter; bindings learn of new
        /// values when UpdateWishListItemModelList notifies both names.
        /// </summary>
        public bool ShowEmptyLayout
        {
            get { return _showEmptyLayout; }
            private set
            {
                _showEmptyLayout = value;
            }
        }
        public bool IsSharing
        {
            private get
            {
                return _isSharing;
            }

            // Notifies ShouldShowList and ShouldDisplayFlyOut rather than IsSharing, so bindings
            // re-read those two whenever sharing starts or stops.
            set
            {
                _isSharing = value;
                OnPropertyChanged("ShouldShowList");
                OnPropertyChanged("ShouldDisplayFlyOut");
            }
        }

        /// <summary>
        /// Raised by CreateWishlist when a name is refused; the constructor subscribes
        /// OnErrorCreateWishlist, so the alert appears even with no other listener.
        /// </summary>
        public event EventHandler ErrorCreateWishlist;
        public bool _showListLayout;

        public bool ShowListLayout
        {
            get { return _showListLayout; }
            private set
            {
                _showListLayout = value;
            }
        }
        private readonly WishlistHelper _wishlistHelper;
        private PriceConverter _converter;
        private readonly ILoyaltyMemberRepository _memberRepository;
        private bool _isOfficeMember;
        private SalesChannel _currentStore;
        private bool WishListSelected;
        private int _storeId;
        private ObservableCollection<WishListItemModel> _wishListItemModelList;
        private bool _initialized;
        public Action<List<string>> ShowSelectWishlist;

        public string WishlistName
        {
            get { return _currentWishlist; }
            set
            {
                _currentWishlist = value;
            }
        }

        /// <summary>
        /// Resolves the repositories, storage and stores from _container before any command can
        /// run; the active list name is taken from the helper's last used list.
        /// </summary>
        public WishListViewModel()
        {
            _wishListRepository = _container.Resolve<IWishListRepository>();
            _productRepository = _container.Resolve<IProductRepository>();
            _settings = _container.Resolve<IStorage>();
            _stores = _container.Resolve<IStores>();
            _memberRepository = _container.Resolve<ILoyaltyMemberRepository>();
            _wishlistHelper = new WishlistHelper();
            _converter = new PriceConverter();
            _currentWishlist = _wishlistHelper.LastUsedWishlist;
            _closeView = new Command(async () => await NavigateBack());
            ErrorCreateWishlist += OnErrorCreateWishlist;
        }

        /// <summary>
        /// Ticks picked the scanned article of the list; one that is not on it is looked up and
        /// added.
        /// </summary>
        public void PickAndNotify(string barcode)
        {
            var row = WishListItemModelList?.FirstOrDefault(item => item.Product?.Ean == barcode);
            // An article already picked is left alone, so scanning it a second time changes
            // nothing; FetchMissingArticle runs detached, so this method returns before the lookup
            // ends.
            if (row == null)
                FetchMissingArticle(barcode);
            else if (!row.IsPicked)
                row.Pick.Execute(null);
        }

        /// <summary>Loads the list again, with its items refreshed from the server.</summary>
        public ICommand RefreshCommand => new Command(async () => await InitializeAsync());

        /// <summary>
        /// Hands initialisation to Init and returns its task.
        /// </summary>
        protected override Task OnInitializeAsync()
        {
            return Init();
        }

        /// <summary>The lists by name and their items.</summary>
        public Dictionary<string, IList<WishListItem>> CurrentWishlists
        {
            get { return _currentWishlists; }
            // The notice is raised under the name Wishlists, so bindings to that name refresh each
            // time LoadItems replaces the dictionary.
            private set
            {
                _currentWishlists = value;
                OnPropertyChanged("Wishlists");
            }
        }

        private Dictionary<string, IList<WishListItem>> _currentWishlists;

        public ObservableCollection<WishListItemModel> WishListItemModelList
        {
            get
            {
                return _wishListItemModelList;
            }

            set
            {
                _wishListItemModelList = value;
            }
        }

        public ICommand SortBy
        {
            get
            {
                return new Command((object arg) =>
                {
                    var list = (List<string>)arg;
                    // The argument must be a List<string> whose first entry is a WishListSortOrder
                    // name; Enum.Parse is case-sensitive here and throws on a name that isn't in
                    // the enum.
                    var wishlistSortOrder = (WishListSortOrder)Enum.Parse(typeof(WishListSortOrder), list.First());
                    SortList(wishlistSortOrder);
                });
            }
        }

        private async void FetchMissingArticle(string barcode)
        {
            // Searches by barcode through the helper's request; with no hits the method returns
            // without adding, saving or reloading.
            var searchResult = await _productRepository.SearchProductsAsync(_wishlistHelper.CreateRequest(barcode, SearchType.Barcode));

            if (searchResult.HasItems)
            {
                // Only the first search result is offered; if it is already on the list,
                // AddToWishList shows its toast and the list is still saved and reloaded below.
                AddToWishList.Execute(searchResult.Result.First());
            }
            else
            {
                return;
            }

            // Saved here because AddToWishList only changes memory; LoadItems then reads the
            // stored list back and rebuilds the rows.
            await _wishListRepository.Save(_wishListItems, _currentWishlist);
            await LoadItems(true);
        }

        public ICommand AddToWishList
        {
            get
            {
                return new Command((object arg) =>
                {
                    //This method does not save the list we need save when the user is exiting the wish list.
                    //This is in the WishListView
                    //If it becomes more connected to this view model, we need add a save in this method. 

                    var product = (Product)arg;

                    //Add it if the product is not already in the list
                    var exist = _wishListItems.Any(p => p.ArtId == product.ArticleId);
                    if (exist)
                    {
                        //Show a toast that remains visible while navigating
                        Toast.ShowInfoToast(LocalizationResources.AddedToShoppingList);
                        return;
                    }

                    // On an empty list the new item keeps whatever Position ToWishListItem gives
                    // it.
                    var newItem = product.ToWishListItem();
                    if (_wishListItems.Any())
                    {
                        // New items get a position one below the lowest one, so with an ascending
                        // position sort a new product lands at the top. Example: if the lowest
                        // Position is 3, the new item gets 2.
                        newItem.Position = _wishListItems.Min(i => i.Position) - 1;
                    }

                    _wishListItems.Add(newItem);

                    // After an add the list is never empty, so these always end as list shown and
                    // empty layout hidden.
                    ShowEmptyLayout = !_wishListItems.Any();
                    ShowListLayout = _wishListItems.Any();

                    UpdateWishListItemModelList();
                });
            }
        }

        public SalesChannel CurrentStore
        {
            get
            {
                return _currentStore;
            }
            set
            {
                _currentStore = value;
                // With no store the id becomes 0.
                _storeId = _currentStore != null ? _currentStore.Id : 0;
                // The returned task is not awaited, so the setter raises its notices while the
                // refresh may still be running.
                SetCurrentStore();
                // Both flags are computed from _currentStore and have no setters, so they are
                // notified here.
                OnPropertyChanged("CurrentStoreSet");
                OnPropertyChanged("CurrentStoreNotSet");
            }
        }

        public bool CurrentStoreSet
        {
            get { return _currentStore != null; }
        }

        public bool CurrentStoreNotSet { get { return _currentStore == null; } }

        public async Task RefreshWishList()
        {
            BeginBusy();
            //Takes all local items and updates outdated products with info from the server while removing un available products
            await _wishlistHelper.Refresh(_currentWishlist);
            // The rows are not rebuilt from _wishListItems here; Init reloads after this call to
            // show the refreshed items.
            EndBusy(updateModel: false);
        }

        private void BeginBusy()
        {
            IsBusy = true;
        }

        /// <summary>
        /// By default the rows are rebuilt as busy ends; RefreshWishList passes false to skip that.
        /// </summary>
        private void EndBusy(bool updateModel = true)
        {
            IsBusy = false;
            if (updateModel)
                UpdateWishListItemModelList();
        }

        /// <summary>
        /// The list's prices and stock are the chosen store's; without one, the chain's.
        /// </summary>
        private Task SetCurrentStore()
        {
            // Takes the id set by CurrentStore, 0 when no store is chosen.
            SalesChannelId = _storeId;
            return RefreshWishList();
        }

        public ICommand ChangeStore
        {
            get
            {
                return new Command((o) =>
                {
                    // The store chosen becomes the favourite, whose prices and stock the list shows.
                    Navigation.PushAsync(new StoreChooserView());
                });
            }
        }
        public ICommand Share
        {
            get
            {
                return new Command(async () =>
                {
                    // Must finish first: it stores the server id that BuildUri reads on the next
                    // line.
                    await OnShare();
                    // The shared text is the localized prefix, one space, then the link.
                    await CrossShare.Current.Share(string.Format("{0} {1}", LocalizationResources.ShareShoppingList, BuildUri().ToString()));

                });
            }
        }

        private string _sharedListId;

        /// <summary>The list is kept on the server, which gives it an id to share.</summary>
        private async Task OnShare()
        {
            // Only each item's article id and quantity go to the server; picked state, position
            // and price stay local, and the new id replaces any id from an earlier share.
            _sharedListId = await _wishListRepository.CreateShoppingListAtServer(_wishListItems.Select(item => new ShoppingListItem { ArticleId = item.ArtId, Quantity = item.Quantity }).ToList());
        }

        /// <summary>The link that opens the shared list in the app.</summary>
        private Uri BuildUri()
        {
            return new Uri("https://" + UrlResources.WishlistUrl + "/" + _sharedListId);
        }

        public ICommand Scan
        {
            get
            {
                // Resolved each time the property is read, before the command is built.
                var permissionService = _container.Resolve<IPermissionService>();
                return new Command(async () =>
                {
                    //Check status for camera access
                    var status = await permissionService.CheckPermissionStatus(Permission.Camera);

                    switch (status)
                    {
                        //Denied or Disabled
                        case PermissionStatus.Denied:
                        // Denied and Disabled go to CameraIsNotValid without asking the user
                        // again.
                        case PermissionStatus.Disabled:
                            if (CameraIsNotValid != null)
                                CameraIsNotValid();

                            return;

                        //Unknown 
                        case PermissionStatus.Unknown:
                            // Unknown ends the command silently, without the callback.
                            return;

                        // Any other status, Granted included, leads to a permission request.
                        default:
                            var permissionResults = await permissionService.RequestPermissionsAsync(Permission.Camera);
                            // A null result, or one with no Granted entry, counts as refused; an
                            // empty result also counts, since All is true on an empty set.
                            if (permissionResults == null || permissionResults.All(x => x.Value != PermissionStatus.Granted))
                            {
                                if (CameraIsNotValid != null)
                                    CameraIsNotValid();

                                return;
                            }

                            // A new scanner is resolved for each scan; a null result neither picks
                            // nor looks anything up.
                            var scanningResult = await _container.Resolve<IQRCodeScanner>().ScanAsync();

                            if (scanningResult != null) PickAndNotify(scanningResult);
                            break;
                    }
                });
            }
        }

        public Command CloseView { get { return _closeView; } }
        public Action CameraIsNotValid { private get; set; }

        public async void OnErrorCreateWishlist(object sender, EventArgs args)
        {
            // The name is refused; the list shown stays.
            await Application.Current.MainPage.DisplayAlert(string.Empty, LocalizationResources.WishlistAlreadyExist, LocalizationResources.OK);
        }

        public ICommand Switch
        {
            get
            {
                return new Command(async (arg) =>
                {
                    // The argument must be this pair type; the default pair, with null key and
                    // value, means nothing was chosen.
                    var selection = (KeyValuePair<string, IList<WishListItem>>)arg;
                    if (selection.Equals(default(KeyValuePair<string, IList<WishListItem>>)))
                        return;

                    // Runs before LoadItems so the load reads the newly chosen list.
                    SetWishlist(selection.Key);

                    await LoadItems();
                });
            }
        }

        public void SetWishlist(string name)
        {
            // Keeps the helper's active list in step with _currentWishlist.
            _currentWishlist = name;
            _wishlistHelper.SetActiveWishlist(_currentWishlist);
        }

        /// <summary>
        /// A new list is saved straight away with no items, so it appears in GetAll before
        /// anything is added to it; a name that a list has already is refused.
        /// </summary>
        public async Task<bool> CreateWishlist(string name)
        {
            if (!await _wishlistHelper.AddNewWishlist(name))
            {
                ErrorCreateWishlist?.Invoke(this, EventArgs.Empty);
                return false;
            }
            // Only the field is set here; SetWishlist and LoadItems are not called.
            _currentWishlist = name;
            return true;
        }

        /// <summary>
        /// Optional confirmation; when it is null a list is deleted without asking, and a false
        /// answer cancels the delete.
        /// </summary>
        public Func<Task<bool>> ConfirmDeleteList { private get; set; }

        public ICommand DeleteList
        {
            get { return new Command(async () => await DeleteWishlist()); }
        }

        private async Task DeleteWishlist()
        {
            // With only one list left, or none saved yet, that list is not removed. The delete-all
            // flow runs instead, so CurrentWishlists never becomes empty and the First() call
            // below has a key to select.
            if(CurrentWishlists.Count <= 1)
            {
                DeleteAll.Execute(null);
                return;
            }

            if (ConfirmDeleteList != null)
            {
                if (!await ConfirmDeleteList())
                    return;
            }

            // Storage is changed first, then the local dictionary, so the next active list is
            // chosen from the remaining names.
            await _wishListRepository.DeleteWishList(_currentWishlist);
            CurrentWishlists.Remove(_currentWishlist);
            // The new active list is whichever key the dictionary enumerates first.
            SetWishlist(CurrentWishlists.Keys.First());
            await LoadItems();
        }

        public async Task Init()
        {
            // These setters raise no notices; bindings read the flags when they next evaluate.
            Initializing = true;
            ShowEmptyLayout = false;
            ShowListLayout = false;
            Initialized = false;

            // False is used when nothing is stored under this key.
            _favStoreOverride = await _settings.GetAsync("FavoriteStoreOverride", false);

            await LoadItems();

            // The items are brought up to date for the favourite store, and those no longer sold
            // are removed, before the list is shown again.
            await RefreshWishList();
            await LoadItems();

            Initialized = true;
            Initializing = false;
        }

        public Command ConfirmDeleteAll
        {
            get
            {
                // Saves null as the items of every list in CurrentWishlists, then reloads; the
                // dictionary is not changed inside the loop, so enumerating it across the awaits
                // is sound.
                return _confirmDeleteAllCommand ?? (_confirmDeleteAllCommand = new Command(async () =>
                {
                    foreach (var name in CurrentWishlists.Keys)
                    {
                        await _wishListRepository.Save(null, name);
                    }

                    await LoadItems();
                }));
            }
        }

        public Command DeleteAll
        {
            get
            {
                return _deleteAllCommand ?? (_deleteAllCommand = new Command(
                    () =>
                    {
                        // ConfirmDeleteAllItems is async void, so Execute returns before the user
                        // answers.
                        ConfirmDeleteAllItems();
                    }));
            }
        }

        /// <summary>The user confirms before every item of every list is removed.</summary>
        private async void ConfirmDeleteAllItems()
        {
            // OK runs ConfirmDeleteAll; Cancel leaves every list as it was.
            if (await Application.Current.MainPage.DisplayAlert(string.Empty, LocalizationResources.WishListDeleteAllQuestion, LocalizationResources.OK, LocalizationResources.Cancel))
                ConfirmDeleteAll.Execute(null);
        }

        public bool Initialized
        {
            get { return _initialized; }
            // Raises no notice; NotInitialized is always the negation of this value.
            private set { _initialized = value; }
        }

        public bool NotInitialized
        {
            get { return !Initialized; }
        }

        public bool Initializing { get; private set; }

        public string Sum
        {
            get
            {
                // Computed on every read, then formatted by PriceConverter.
                return _converter.PriceFormat(GetSum());
            }
        }

        public string PickedSum
        {
            get
            {
                return _converter.PriceFormat(GetPickedSum());
            }
        }

        /// <summary>What the items cost together, each as many times as it is wanted.</summary>
        private double GetSum()
        {
            // Example: items at Price 2.5 with Quantity 2 and 4.0 with Quantity 1 give 9.0; with
            // no loaded list the sum is 0.
            return _wishListItems?.Sum(item => item.Price * item.Quantity) ?? 0;
        }

        /// <summary>What the items ticked picked cost together.</summary>
        private double GetPickedSum()
        {
            // With the same two items and only the second one picked, this gives 4.0.
            return _wishListItems?.Where(item => item.Picked).Sum(item => item.Price * item.Quantity) ?? 0;
        }

        public void RecalculateSum()
        {
            // Nothing is cached, so these notices make bindings call the getters again for fresh
            // totals.
            OnPropertyChanged("Sum");
            OnPropertyChanged("PickedSum");
        }

        public void CheckForLayoutSwitch()
        {
            // A list not yet loaded counts as zero items, which shows the empty layout.
            var count = _wishListItems != null ? _wishListItems.Count : 0;
            ShowListLayout = count > 0;
            ShowEmptyLayout = !ShowListLayout;
        }

        /// <summary>
        /// Removes the item from memory and from the rows but saves nothing; an id not on the list
        /// is ignored.
        /// </summary>
        public void RemoveWishListItemFromListView(long artId)
        {
            var wishItem = _wishListItems.FirstOrDefault(item => item.ArtId == artId);
            if (wishItem == null)
            {
                return;
            }

            _wishListItems.Remove(wishItem);
            // The row is matched by ArticleId, the item above by ArtId.
            WishListItemModelList.Remove(WishListItemModelList.FirstOrDefault(item => item.ArticleId == artId));
            CheckForLayoutSwitch();
            RecalculateSum();
        }

        private async Task LoadItems(bool forceSorting = false)
        {
            // Checked before loading, so busy is shown only when nothing was loaded yet or the
            // list was empty.
            var isEmpty = _wishListItems == null || !_wishListItems.Any();

            if (isEmpty)
                BeginBusy();

            // All lists are read again so CurrentWishlists matches storage, for example after a
            // delete.
            CurrentWishlists = await _wishListRepository.GetAllWishListsAsync();
            // A list missing from storage becomes an empty list, so later code here never sees
            // null.
            _wishListItems = await _wishListRepository.GetWishListAsync(_currentWishlist) ?? new List<WishListItem>();
            CheckForLayoutSwitch();
            UpdateWishListItemModelList();

            // Either branch calls EndBusy with its default, which clears IsBusy and rebuilds the
            // rows once more.
            if (isEmpty)
                EndBusy();
            else
                EndBusy();

            OnPropertyChanged("Sum");
            OnPropertyChanged("PickedSum");
        }

        /// <summary>
        /// async void: it awaits the member fetch before replacing WishListItemModelList, so
        /// callers carry on before the new rows and the notices below arrive.
        /// </summary>
        private async void UpdateWishListItemModelList()
        {
            bool sortingOrder = false;
            if (_memberRepository != null)
            {
                LoyaltyMember member = null;
                // Only the first member returned decides the flag.
                var members = await _memberRepository.FetchAllLoyaltyMembers();
                if (members != null)
                {
                    member = members.FirstOrDefault();
                }
                if (member != null)
                {
                    // Only an office member's card switches on this flag. With a member repository
                    // present, the SortOrder property is ignored for this flag.
                    sortingOrder = member.Type == MemberCardType.Office;
                }
                // Each row starts with the item's stored Picked value and gets this model as its
                // Parent.
                WishListItemModelList = new ObservableCollection<WishListItemModel>(_wishListItems.Select(wItem => new WishListItemModel(wItem, wItem.Picked, sortingOrder) { Parent = this }));
            }
            else
            {
                // Without a member repository, the flag is true only when SortOrder is
                // WishListSortOrder.SortOrder.
                WishListItemModelList = new ObservableCollection<WishListItemModel>(_wishListItems.Select(wItem => new WishListItemModel(wItem, wItem.Picked, SortOrder == WishListSortOrder.SortOrder) { Parent = this }));
            }
            // The property setters raise nothing, so these notices are how bindings learn of the
            // new rows, totals and layout flags.
            OnPropertyChanged("Sum");
            OnPropertyChanged("PickedSum");
            OnPropertyChanged("ShouldDisplayMissingProductOnServer");
            OnPropertyChanged("WishListItemModelList");
            OnPropertyChanged("ShowListLayout");
            OnPropertyChanged("ShowEmptyLayout");
        }

        public ICommand Picked
        {
            get
            {
                return new Command((object arg) =>
                {
                    var row = (WishListItemModel)arg;
                    // Copies picked state and position back onto the stored item with the row's
                    // article id; First throws if no item matches.
                    _wishListItems.First(item => item.ArtId == row.ArticleId).Picked = row.IsPicked;
                    _wishListItems.First(item => item.ArtId == row.ArticleId).Position = row.WishListItem.Position;
                    OnPropertyChanged("PickedSum");
                    // Saved at once, without awaiting; only PickedSum is notified because picking
                    // doesn't change the full sum.
                    _wishListRepository.Save(_wishListItems, _currentWishlist);
                });
            }
        }

        /// <summary>
        /// Shows the rows in the order asked for: by price, name, article, shelf, picked first,
        /// or the order given by hand.
        /// </summary>
        private void SortList(WishListSortOrder order)
        {
            // Sorts only the displayed rows; _wishListItems and stored positions stay as they are,
            // so the next LoadItems shows the stored order.
            IEnumerable<WishListItemModel> rows = WishListItemModelList;
            switch (order)
            {
                case WishListSortOrder.Price:
                    rows = rows.OrderBy(row => row.WishListItem.Price);
                    break;
                case WishListSortOrder.Name:
                    rows = rows.OrderBy(row => row.Name, StringComparer.CurrentCulture);
                    break;
                case WishListSortOrder.Id:
                    rows = rows.OrderBy(row => row.ArticleId);
                    break;
                case WishListSortOrder.Shelv:
                    rows = rows.OrderBy(row => row.Shelfs, StringComparer.CurrentCulture);
                    break;
                case WishListSortOrder.Picked:
                    // Picked rows come first; the LINQ sort is stable, so rows with equal values
                    // keep their relative order.
                    rows = rows.OrderByDescending(row => row.IsPicked);
                    break;
                default:
                    // Ascending Position, so items added by AddToWishList, which get the lowest
                    // position, come first.
                    rows = rows.OrderBy(row => row.WishListItem.Position);
                    break;
            }
            // A new collection replaces the old one, and the notice on the next line is needed
            // because the setter raises none.
            WishListItemModelList = new ObservableCollection<WishListItemModel>(rows.ToList());
            OnPropertyChanged("WishListItemModelList");
        }

    }
}
