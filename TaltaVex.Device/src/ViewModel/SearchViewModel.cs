using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using AutoMapper;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Common.Resources;
using TaltaVex.Device.Controls;
using TaltaVex.Device.Core;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Core.Services.GoogleAnalytics;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Exceptions;
using TaltaVex.Device.Extensions;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using Xamarin.Forms;
using Plugin.Connectivity.Abstractions;

namespace TaltaVex.Device.ViewModel
{
    /// <summary>
    /// Controls the state of the search flow.
    /// </summary>
    public class SearchViewModel : BaseViewModel
    {
        public bool HaltSearch { get; private set; }
        public string SearchValue { get; private set; }
        public Product Product { private get; set; }

        private bool _filterContainsBrand;

        public SearchParameters FilterSearchParams { private get; set; }
        public float MaxPrice { get; set; }
        public float MinPrice { get; set; }
        public bool IsRangeSliderSearch { private get; set; }
    
        public SearchParameters SearchParameters
        {
            get { return _searchParameters; }
            set { _searchParameters = value; }
        }

        public string SearchValueString
        {
            get { return _searchValueString; }
            private set { _searchValueString = value; OnPropertyChanged(); }
        }

        public string TotalHits
        {
            get { return _totalHits; }
            set { _totalHits = value; OnPropertyChanged(); }
        }

        public double HighestPrice
        {
            private get { return _highestPrice; }
            set { _highestPrice = value; }
        }

        public event EventHandler OnSearchResultLoaded;

        private readonly IQRCodeScanner _scanner;
        private Command _addToWishListCommand;
        private Command _closeView;
        private readonly IProductRepository _prodRepo;
        private readonly IWishListRepository _wishListRepo;
        private readonly IStorage _settings;
        private readonly ICategories _categories;
        private List<FilterSearchCategory> _allFilterCategories;
        public ObservableCollection<Product> Products { get; private set; }
        private int _listIdCounter;
        private Command _loadSearchResultCommand;
        private Command _filterSearchResultCommand;
        private string _initialSearchValue;
        private SearchType _initialSearchType;
        private SearchParameters _searchParameters;
        private string _searchValueString;
        private string _totalHits;
        private double _highestPrice;
        private readonly WishlistHelper _wishlistHelper;
        private readonly ILoyaltyMemberRepository _memberRepository;
        private bool _isOfficeMember;
        private Action _cameraIsNotValid;
        private ObservableCollection<FilterSearchCategory> _filterCategories;
        private ObservableCollection<FilterSearchBrand> _filterBrands;
        private bool _isFilterButtonTapped;

        public SearchViewModel()
        {
            _scanner = _container.Resolve<IQRCodeScanner>();
            _prodRepo = _container.Resolve<IProductRepository>();
            _wishListRepo = _container.Resolve<IWishListRepository>();
            _settings = _container.Resolve<IStorage>();
            Products = new ObservableCollection<Product>();
            _allFilterCategories = new List<FilterSearchCategory>();
            _filterCategories = new ObservableCollection<FilterSearchCategory>();
            _filterBrands = new ObservableCollection<FilterSearchBrand>();
            _categories = _container.Resolve<ICategories>();
            _memberRepository = _container.Resolve<ILoyaltyMemberRepository>();
            _wishlistHelper = new WishlistHelper();
            Filter = new FilterSelection(new ObservableCollection<FilterSearchCategory>(), new ObservableCollection<FilterSearchBrand>());
            ChosenFilter = new FilterSelection(_filterCategories, _filterBrands);
            Search = new Command(() => LoadSearchResults.Execute(new SearchParameters { Value = SearchPhrase, Type = SearchType.Text }));
            Sort = new Command<SearchSortOrder>(async order => await SortProducts(order));
        }

        public string LastUsedWishlist
        {
            get { return _wishlistHelper.LastUsedWishlist; }
        }

        /// <summary>
        /// Calls the adding of a product to Wishlist.
        /// </summary>
        public Command AddToWishList
        {
            get
            {
                return _addToWishListCommand ?? (_addToWishListCommand = new Command(() =>
                {
                    _googleAnalytics?.TrackEvent(GAEventCategory.Wishlist, GAEventAction.Add, Product.Name);

                    _wishlistHelper.AddToWishlist(Product,SelectedWishListName);
                },()=>true));
            }
        }

        /// <summary>
        /// Calls the canceling of the product search and brings back the last brick in navigation.
        /// </summary>
        public Command CloseView
        {
            get
            {
                return _closeView ?? (_closeView = new Command(() =>
                {
                    Navigation.PopAsync();
                }));
            }
        }

        /// <summary>
        /// Delegate for whenever the Camera is not valid.
        /// </summary>
        public Action CameraIsNotValid
        {
            set { _cameraIsNotValid = value; }
        }

        /// <summary>
        /// Loads the search results.
        /// </summary>
        public Command LoadSearchResults
        {
            get
            {
                return _loadSearchResultCommand != null
                            ? _loadSearchResultCommand
                            : _loadSearchResultCommand = new Command((p) => LoadSearchResult(p));
            }
        }

        /// <summary>
        /// Adds filters the results from the search based on category and brand.
        /// </summary>
        public Command FilterSearchResults
        {
            get
            {
                return _filterSearchResultCommand != null 
                        ? _filterSearchResultCommand 
                        : _filterSearchResultCommand = new Command((p) => LoadFilteredSearchResult(p));
            }
            
        }

        public ObservableCollection<FilterSearchCategory> FilterCategories
        {
            get { return _filterCategories; }
            set { _filterCategories = value; }
        }

        public ObservableCollection<FilterSearchBrand> FilterBrands
        {
            get { return _filterBrands; }
            set { _filterBrands = value; }
        }

        public bool IsFilterButtonTapped
        {
            set { _isFilterButtonTapped = value; }
        }

        private string _searchPhrase;
        private bool _isCategoryPanelVisible = true;
        private bool _isListViewEnabled;
        private bool _isSortPanelVisible;
        private bool _isFilterPanelVisible;
        private bool _isSearchResultVisible;
        private bool _isEmptyPageVisible;
        private int _totalHitCount;

        /// <summary>The favourite store, whose prices and stock the hits show; 0 when none is set.</summary>
        private int FavoriteStoreId => (int)_settings.GetValue<long>(StorageKey.FavoriteStoreId);

        /// <summary>The text in the search box.</summary>
        public string SearchPhrase
        {
            get { return _searchPhrase; }
            set { _searchPhrase = value; OnPropertyChanged(); }
        }

        public bool IsCategoryPanelVisible
        {
            get { return _isCategoryPanelVisible; }
            set { _isCategoryPanelVisible = value; OnPropertyChanged(); }
        }

        public bool IsListViewEnabled
        {
            get { return _isListViewEnabled; }
            set { _isListViewEnabled = value; OnPropertyChanged(); }
        }

        public bool IsSortPanelVisible
        {
            get { return _isSortPanelVisible; }
            set { _isSortPanelVisible = value; OnPropertyChanged(); }
        }

        public bool IsFilterPanelVisible
        {
            get { return _isFilterPanelVisible; }
            set { _isFilterPanelVisible = value; OnPropertyChanged(); }
        }

        public bool IsSearchResultVisible
        {
            get { return _isSearchResultVisible; }
            set { _isSearchResultVisible = value; OnPropertyChanged(); }
        }

        public bool IsEmptyPageVisible
        {
            get { return _isEmptyPageVisible; }
            set { _isEmptyPageVisible = value; OnPropertyChanged(); }
        }

        /// <summary>True while the filter's categories and brands are being fetched.</summary>
        public bool IsFacetLoading { get; private set; }

        /// <summary>Searches for the text in the search box.</summary>
        public Command Search { get; }

        /// <summary>Sorts the hits by the given order, from the first page.</summary>
        public Command<SearchSortOrder> Sort { get; }

        /// <summary>The wish list that a product is added to; the last one used when not set.</summary>
        public string SelectedWishListName { get; set; }

        /// <summary>Set when a row's product has been added to a wish list.</summary>
        public bool ProductSelected { get; set; }

        /// <summary>The categories and brands that the hits are narrowed by.</summary>
        public FilterSelection Filter { get; }

        /// <summary>The categories and brands among the hits, that the filter can narrow by.</summary>
        public FilterSelection ChosenFilter { get; }

        /// <summary>The highest price the price range reaches.</summary>
        public float Max { get; set; }

        public ObservableCollection<View> CategoriesView { get; set; }

        public ObservableCollection<View> BrandsView { get; set; }

        public ObservableCollection<View> SelectedCategoriesView { get; } = new ObservableCollection<View>();

        public ObservableCollection<View> SelectedBrandsView { get; } = new ObservableCollection<View>();

        /// <summary>
        /// The search the page was opened for: a code the camera read, or a text from the home
        /// page.
        /// </summary>
        protected override async Task OnInitializeAsync()
        {
            var barcode = await _settings.GetAsync<string>(MessageResources.SearchBarcode);
            var text = await _settings.GetAsync<string>(StorageKey.SearchString);
            await _settings.RemoveAsync(MessageResources.SearchBarcode);
            await _settings.RemoveAsync(StorageKey.SearchString);
            if (!string.IsNullOrEmpty(barcode))
                await LoadSearchResult(new SearchParameters { Value = barcode, Type = SearchType.Barcode });
            else if (!string.IsNullOrEmpty(text))
            {
                SearchPhrase = text;
                await LoadSearchResult(new SearchParameters { Value = text, Type = SearchType.Text });
            }
        }

        /// <summary>
        /// Shows a page of hits in place of the list's, or the empty state when there are none.
        /// </summary>
        private void ShowResults(ProductSearchResult result)
        {
            Products.Clear();
            foreach (var product in result.Result)
                Products.Add(product);
            _totalHitCount = result.TotalHits;
            TotalHits = result.TotalHits.ToString("D") + " " + LocalizationResources.Items;
            IsSearchResultVisible = true;
            IsListViewEnabled = IsSortPanelVisible = Products.Count > 0;
            IsEmptyPageVisible = Products.Count == 0;
            OnSearchResultLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Adds the next page of hits to the list, until all hits are shown.
        /// </summary>
        public async void LoadMoreProducts()
        {
            if (IsBusy || Products.Count >= _totalHitCount)
                return;
            try
            {
                using (new Busy(this))
                {
                    _searchParameters.StartIndex = Products.Count;
                    var page = await _prodRepo.SearchProductsAsync(_searchParameters);
                    foreach (var product in page.Result)
                        Products.Add(product);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Resolve(ex);
            }
        }

        private async Task SortProducts(SearchSortOrder order)
        {
            _googleAnalytics?.TrackEvent(GAEventCategory.Product, GAEventAction.Sort, order.ToString());
            _searchParameters.SortOrder = order;
            _searchParameters.StartIndex = 0;
            await LoadProducts();
        }

        /// <summary>
        /// Marks the entries that the filter narrows by as chosen, in the panel's lists.
        /// </summary>
        public void ApplyState(FilterSelection state)
        {
            if (state == null)
                return;
            foreach (var category in _filterCategories)
                category.Selected = state.Categories.Any(c => c.Name == category.Name);
            foreach (var brand in _filterBrands)
                brand.Selected = state.Brands.Any(b => b.Name == brand.Name);
        }

        /// <summary>
        /// Refills a list of the filter with entries from a search, marking those the filter holds.
        /// </summary>
        private static void ApplyState<T>(FilterSelection filter, IEnumerable<T> entries, ObservableCollection<T> list)
        {
            list.Clear();
            foreach (var entry in entries)
            {
                if (entry is FilterSearchCategory category)
                    category.Selected = filter.Categories.Any(c => c.Name == category.Name);
                if (entry is FilterSearchBrand brand)
                    brand.Selected = filter.Brands.Any(b => b.Name == brand.Name);
                list.Add(entry);
            }
        }

        /// <summary>
        /// Narrows the hits by the filter's categories and brands; an empty filter brings back
        /// all hits.
        /// </summary>
        public async void UpdateFilter()
        {
            GlobalStateHandler.State = Filter;
            _googleAnalytics?.TrackEvent(GAEventCategory.Product, Filter.Categories.Count + Filter.Brands.Count > 0 ? GAEventAction.Filter : GAEventAction.Clear);
            // The chosen brands are set as the ones the search narrows by, so the merge below keeps them all.
            _searchParameters.FilterBrands = Filter.Brands.Select(b => b.Name).ToList();
            await LoadSelectedFilterCategory(new Dictionary<string, List<KeyItem>>
            {
                { FilterConstants.Category, Filter.Categories.SelectMany(c => c.Items).Select(i => (KeyItem)new CategoryKey { Key = i.CategoryId, Name = i.Name }).ToList() },
                { FilterConstants.Brand, Filter.Brands.Select(b => new KeyItem { Name = b.Name }).ToList() }
            });
        }

        /// <summary>
        /// Narrows the hits by price; 0 leaves an end open.
        /// </summary>
        public async void UpdatePriceFilter(float min, float max)
        {
            try
            {
                await InitiateRefilteredList(max.ToString(), min.ToString(), null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Resolve(ex);
            }
        }

        /// <summary>
        /// A row's add button: the row's product goes to the wish list.
        /// </summary>
        public void AddToShoppingList(ProductEventArgs e)
        {
            Product = e.Product;
            AddToWishList.Execute(null);
        }

        /// <summary>
        /// Whether the product is sold only in the web shop; the chain's products are all its
        /// stores'.
        /// </summary>
        public Task<bool> AskStoreSource()
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// Adds the product of the row that the sender stands in.
        /// </summary>
        public Task AddToWishlist(object sender)
        {
            Product = (Product)((BindableObject)sender).BindingContext;
            AddToWishList.Execute(null);
            return Task.CompletedTask;
        }

        public void AnimateToAdd()
        {
            ProductSelected = true;
        }

        /// <summary>
        /// Runs through async void, so the caller cannot await it; failures are handled here and
        /// reported through HaltSearch instead of being rethrown.
        /// </summary>
        private async void Scanner_OnQRCodeReceived()
        {
            var barcode = _scanner.BarcodeText;
            try
            {
                var productResult = (await _prodRepo.SearchProductsAsync(new SearchParameters { Value = barcode, Type = SearchType.Barcode, SalesChannelId = FavoriteStoreId })).Result.FirstOrDefault();
                // When no product matches the barcode, the user is told so.
                if (productResult == null)
                {
                    ShowResults(new ProductSearchResult());
                    await Application.Current.MainPage.DisplayAlert(null, LocalizationResources.UnsupportedBarcode, LocalizationResources.OK);
                }
                else
                {
                    SearchValue = barcode;
                    Product = productResult;
                    ShowResults(new ProductSearchResult { HasItems = true, TotalHits = 1, Result = { productResult } });
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Resolve(ex);
                HaltSearch = true;
            }

            IsBusy = false;
        }

        /// <summary>
        /// Loads the results depending on done search.
        /// </summary>
        private async Task LoadSearchResult(object parameter)
        {
            // Unsubscribes the barcode handler on every load so that repeated loads never stack up
            // duplicate subscriptions to the scanner event.
            _scanner.OnQRCodeReceived -= Scanner_OnQRCodeReceived;

            try
            {
                HaltSearch = false;
                // A search loads all its hits, so nothing is chosen in the filter.
                Filter.Categories.Clear();
                Filter.Brands.Clear();
                var item = parameter as SearchParameters;
                // A SearchParameters argument starts a new search: it resets the list id counter
                // and keeps the value and type so that later reloads can restore them.
                if (item != null)
                {
                    _searchParameters = item;
                    _listIdCounter = 0;

                    _initialSearchValue = item.Value;
                    _initialSearchType = item.Type;
                }
                else
                {
                    _filterContainsBrand = false;
                    _filterBrands.Clear();
                    _filterCategories.Clear();

                    _searchParameters = SearchParameters;
                    _searchParameters.CopySearchParameters(_initialSearchValue, _initialSearchType);

                    _listIdCounter += 1;
                    _searchParameters.ListId = _listIdCounter;
                }

                SearchValue = _searchParameters.Value;
                // The search box shows what is searched: the text, the code, or the category's name.
                if (_searchParameters.Type == SearchType.Category)
                    await _categories.ReloadAsync();
                SearchPhrase = _searchParameters.Type == SearchType.Category ? _categories.GetById(int.Parse(_searchParameters.Value))?.Name : _searchParameters.Value;
                SearchValueString = String.Format("\"{0}\"", SearchPhrase);

                SelectCategory(String.Format(FilterCategoryConstants.SearchResultsFor, _searchParameters.Value));

                // A barcode search skips the text search entirely: the value is handed to the
                // scanner and resolved through the barcode handler, which is not awaited, so this
                // method returns before the lookup has finished.
                if (_searchParameters.Type == SearchType.Barcode)
                {
                    _scanner.BarcodeText = _searchParameters.Value;
                    Scanner_OnQRCodeReceived();
                    return;
                }
                // The filtered list is loaded first and the unlimited list second, so the
                // unlimited result is what ShowResults sees last.
                await LoadProducts();
                await LoadProductSearchListForFilter(_searchParameters.Value, _searchParameters.Type);

                // Removing before adding keeps exactly one storage change subscription however
                // many times the results are reloaded.
                _settings.Changed -= OnSettingsChanged;
                _settings.Changed += OnSettingsChanged;
            }
            catch (Exception ex)
            {
                ExceptionHandler.Resolve(ex);
            }
        }

        private async Task LoadFilteredSearchResult(object o)
        {
            using (new Busy(this))
                await ApplyFilter();
        }

        /// <summary>
        /// Each guard ends the filter step without reloading: when filter mode is already active,
        /// when no filter button was tapped, when a non-filter category is selected, or when
        /// nothing is selected.
        /// </summary>
        private async Task ApplyFilter()
        {
            if (IsInFilterMode())
            {
                return;
            }

            if (!_isFilterButtonTapped)
            {
                return;
            }

            if (IsCategoryFiltered())
            {
                return;
            }

            // SingleOrDefault throws if more than one category is selected, so callers must keep
            // at most one entry selected.
            var filterItem = _filterCategories.SingleOrDefault((element) => element.Selected);
            if (filterItem == null)
            {
                return;
            }

            // The cancel entry clears all filter state instead of filtering on a category.
            if (filterItem.Name == LocalizationResources.StartOver)
            {
                CancelCategoryFilter();
                return;
            }
            DeselectBrandFilter();

            // Find returns null when the selected name is missing from the stored filter list, and
            // filter.Items below would then throw.
            var filter = _allFilterCategories.Find((element) => element.Name.Equals(filterItem.Name));

            _searchParameters.IsFilterMode = false;

            // An entry with no items skips the product reload but still falls through to the reset
            // below.
            if (filter.Items.Count >= 1)
            {
                _searchParameters.FilterCategories = true;
                _searchParameters.Categories.Clear();

                foreach (var filterSearchCategoryItem in filter.Items)
                {
                    if (filterSearchCategoryItem.Type == FilterType.Category)
                    {
                        _searchParameters.Categories.Add(filterSearchCategoryItem.CategoryId);
                        _filterContainsBrand = false;
                    }
                    else
                    {
                        // A brand item replaces any earlier brand, so only one brand filter is
                        // ever sent; for a brand item the filter's own name is what gets added as
                        // the brand.
                        _filterContainsBrand = true;
                        _searchParameters.FilterBrands.Clear();
                        _searchParameters.FilterBrands.Add(filter.Name);
                    }
                    SelectCategory(filterSearchCategoryItem.Name);
                }
                await LoadProducts();
            }

            // The brand list and category flag are reset after the load, so the filter lasts for
            // this single request only.
            _searchParameters.FilterBrands.Clear();
            _searchParameters.FilterCategories = false;

            OnPropertyChanged("FilteredItemPos");
        }

        private async Task LoadProducts()
        {
            using (new Busy(this))
                await LoadProductsAsync();
        }

        private async Task LoadProductsAsync()
        {
            try
            {
                _searchParameters.SalesChannelId = FavoriteStoreId;
                var productList = await _prodRepo.SearchProductsAsync(_searchParameters);
                ShowResults(productList);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Resolve(ex);
            }
            
        }

        /// <summary>
        /// Runs as async void from the storage event; only a favourite store change leads to a
        /// reload, and the list is emptied first so results from the old store are not shown
        /// together with the new ones.
        /// </summary>
        private async void OnSettingsChanged(object sender, StorageSettingItemChangedEventArgs e)
        {
            if (e.StorageSettingItem.Key == StorageKey.FavoriteStoreId)
            {
                Products.Clear();
                await LoadProducts();
            }
        }

        private async Task LoadProductSearchListForFilter(string searchValue, SearchType searchType)
        {
            IsFacetLoading = true;
            try
            {
                // This request goes through the wishlist helper so the full hit list comes back;
                // it provides the filter categories, brands, total hits and highest price.
                var request = _wishlistHelper.CreateRequest(searchValue, searchType);
                request.PageSize = _searchParameters.PageSize;
                var productList = await _prodRepo.SearchProductsAsync(request);

                ClearCategoryFilter();
                
                if (productList.HasItems)
                {
                    StoreFilterItems(productList);
                    
                    // Add wishlist for products not loaded from URL with wishlist...
                    // Add with no limits...
                    var all = new ProductSearchResult { HasItems = true, TotalHits = productList.TotalHits };
                    var wishLists = await _wishListRepo.GetAllWishListsAsync();
                    foreach (var p in productList.Result)
                    {
                        // Products not yet marked as in the wishlist are checked against the
                        // repository's wishlists before they are shown.
                        if (!p.IsInWishlist)
                            p.IsInWishlist = wishLists.Values.Any(list => list.Any(item => item.ArtId == p.ArticleId));
                        all.Result.Add(p);
                    }
                    ShowResults(all);                    
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.Resolve(e);
            }
            finally
            {
                IsFacetLoading = false;
            }
        }

        /// <summary>
        /// Loads the product list filtered by price range and brand.
        /// </summary>
        /// <param name="searchMaxPrice"></param>
        /// <param name="searchMinPrice"></param>
        /// <param name="searchBrand"></param>
        private async Task InitiateRefilteredList(string searchMaxPrice, string searchMinPrice, string searchBrand)
        {
            // float.Parse follows the current culture and throws on text that is not a number;
            // this method has no catch of its own.
            var listId = ++_listIdCounter;
            var filteredList = await _prodRepo.SearchProductsAsync(CreateSearchParams(float.Parse(searchMaxPrice), 
                                    float.Parse(searchMinPrice), 
                                    searchBrand));

            // The answer to an earlier range is dropped when a later one was asked for.
            if (listId == _listIdCounter)
                ShowResults(filteredList);
        }

        
        private async Task LoadFilteredProductSearchList(object parameters)
        {
            try
            {
                // The parameter has to be a Tuple of three strings: max price, min price and
                // brand, in that order; any other type throws and the error goes to the handler.
                var tuple = (Tuple<string, string, string>)parameters;
                var filteredList = await _prodRepo.SearchProductsAsync(CreateSearchParams(float.Parse(tuple.Item1), 
                                        float.Parse(tuple.Item2), 
                                        tuple.Item3));
                
                ShowResults(filteredList);
            }
            catch (Exception e)
            {
                ExceptionHandler.Resolve(e);
            }
        }

        private async Task LoadFilteredProductSearch()
        {
            try
            {
                var filteredList = await _prodRepo.SearchProductsAsync(_searchParameters);

                ShowResults(filteredList);
            }
            catch (Exception e)
            {
                ExceptionHandler.Resolve(e);
            }
        }

        /// <summary>
        /// Checks if the filter mode is already active.
        /// </summary>
        private bool IsInFilterMode()
        {
            // Filter mode counts as active when the parameters say so.
            return _searchParameters.IsFilterMode;
        }

        /// <summary>
        /// Checks if the selected category is already filtered.
        /// </summary>
        private bool IsCategoryFiltered()
        {
            return _filterCategories.SingleOrDefault((element) => element.Selected && !IsFilterCategories(element)) != null;
        }

        private void DeselectBrandFilter()
        {
            // Nothing is deselected unless a selected category name contains the filter text; in
            // that case exactly one brand has to be selected, since Single throws otherwise.
            var filterItem = _filterCategories.SingleOrDefault((element) => element.Selected && element.Name.Contains(FilterCategoryConstants.FilterText));
            if (filterItem != null)
            {
                filterItem.Selected = false;
                var brand = _filterBrands.Single((element) => element.Selected);
                brand.Selected = false;
            }
        }

        private void SelectCategory(string name)
        {
            var item = _filterCategories.SingleOrDefault((element) => element.Name == name);
            if (item == null)
                return;
            item.Selected = true;

            // Picking the search results entry clears any selected brand, so the unfiltered result
            // list never shows alongside a brand selection.
            if (item.Name == string.Format(FilterCategoryConstants.SearchResultsFor, SearchParameters.Value))
            {
                var brand = _filterBrands.SingleOrDefault((element) => element.Selected);
                if (brand!= null)
                    brand.Selected = false;
            }
        }

        /// <summary>
        /// Cancel the filtering applied.
        /// </summary>
        private void CancelCategoryFilter()
        {
            _searchParameters.SearchResultCanceled = false;

            // The parent entry is built from the search value, which the format wraps in quotes.
            string parentSearchString = string.Format(FilterCategoryConstants.SearchResultsFor, _searchParameters.Value);
            if (_filterCategories.SingleOrDefault(element => element.Name.Equals(parentSearchString)) != null)
                SelectCategory(string.Format(FilterCategoryConstants.SearchResultsFor, _searchParameters.Value));
            
            _isFilterButtonTapped = false;

            // The notification here fires only when the list was empty beforehand; the
            // notifications after the clears always fire.
            if (_filterCategories.Count == 0)
                OnPropertyChanged("IsFilterContainsCategories");

            _filterBrands.Clear();
            _filterCategories.Clear();
            _allFilterCategories.Clear();

            OnPropertyChanged("IsFilterContainsBrands");
            OnPropertyChanged("IsFilterContainsCategories");
            OnPropertyChanged("FilteredItemPos");
        }

        private async Task LoadSelectedFilterCategory(IDictionary<string, List<KeyItem>> searchFilterValues)
        {
            using (new Busy(this))
                await LoadSelectedFilterCategoryAsync(searchFilterValues);

        } 

        private async Task LoadSelectedFilterCategoryAsync(IDictionary<string, List<KeyItem>> searchFilterValues)
        {
            // The filter is set on the parameters first, so that the products follow it.
            await UpdateFilteringItems(searchFilterValues);
            await LoadProducts();
        }

        private async Task UpdateFilteringItems(IDictionary<string, List<KeyItem>> searchFilterValues)
        {
            try
            {
                await ClearAndReloadAsFilter(searchFilterValues);
            }
            catch (Exception e)
            {
                ExceptionHandler.Resolve(e);
            }
        
        }

        /// <summary>
        /// Reloads the filtered search result with brands and categories from a specific search.
        /// </summary>
        /// <param name="searchFilterValues"></param>
        private async Task ClearAndReloadAsFilter(IDictionary<string, List<KeyItem>> searchFilterValues)
        {
            ClearCategoryFilter();

            var searchResult = await _prodRepo.SearchProductsAsync(CreateSearchParameters(searchFilterValues));

            StoreFilterItems(searchResult); 
        }

        private SearchParameters CreateSearchParameters(IDictionary<string, List<KeyItem>> searchFilterValues)
        {
            // Available values are: categories and brand
            var searchParameter = SearchParameters;
            // The sort order is saved before CopySearchParameters runs and set back afterwards, so
            // a filter reload keeps the user's sort.
            var sort = SearchParameters.SortOrder;
            searchParameter.CopySearchParameters(SearchParameters.Value, SearchParameters.Type);
            searchParameter.ListId = _listIdCounter;
            searchParameter.StartIndex = 0;
            searchParameter.IsFilterMode = true;
            searchParameter.SortOrder = sort;
            // Single throws unless the dictionary holds exactly one category key, and the same
            // goes for the brand key below.
            var categoryFilter = searchFilterValues.Single(v => v.Key == FilterConstants.Category).Value;

            foreach (var category in categoryFilter)
            {
                // Each category entry has to be a CategoryKey; the cast throws for any other
                // KeyItem.
                var categoryKey = (CategoryKey)category;
                searchParameter.Categories.Add(categoryKey.Key);   
            }

            // Filtering on brand.
            var brandFilter = searchFilterValues.Single(v => v.Key == FilterConstants.Brand).Value;

            // The first brand chosen in the filter goes first and existing brands follow without
            // duplicates; for example, choosing B while A is set gives [B, A].
            if (brandFilter.Count() > 0)
            {
                var filters = new List<string>();
                if (!searchParameter.FilterBrands.Contains(brandFilter.First().Name))
                    filters.Add(brandFilter.First().Name);
                foreach (var fb in searchParameter.FilterBrands)
                {
                    if (!filters.Contains(fb))
                        filters.Add(fb);
                }

                searchParameter.FilterBrands = filters;
            }
            
            searchParameter.FilterContainsText = false;
            searchParameter.FilterContainsProduct = false;
            
            return searchParameter;
        }

         /// <summary>
        /// Stores the filter items for brands and categories;
        /// </summary>
        /// <param name="searchResult"></param>
        private void StoreFilterItems(ProductSearchResult searchResult)
        {
            _allFilterCategories = Mapper.Map<IEnumerable<FilterItemCategory>, IEnumerable<FilterSearchCategory>>(searchResult.FilterItems.FilterCategories).ToList();
            // The lists are refilled in place, so the filter panel that shows them follows, with
            // the entries that the search is narrowed by chosen.
            ApplyState(Filter, Mapper.Map<IEnumerable<FilterItemBrand>, IEnumerable<FilterSearchBrand>>(searchResult.FilterItems.FilterBrands), _filterBrands);

            var filterSearchCategories = Mapper.Map<IEnumerable<FilterItemCategory>, IEnumerable<FilterSearchCategory>>(searchResult.FilterItems.FilterCategories);
            ApplyState(Filter, filterSearchCategories, _filterCategories);
            // The choose category entry is moved to the top of the list after it is rebuilt from
            // the result.
            _filterCategories.SetFirstItemOf(FilterCategoryConstants.ChooseCategory);
            SelectCategory(String.Format(FilterCategoryConstants.SearchResultsFor, _searchParameters.Value));

            TotalHits = searchResult.TotalHits.ToString("D") + " " + LocalizationResources.Items;
            // A filter with no hits keeps the price range as it was.
            if (searchResult.Result.Count == 0)
                return;
            HighestPrice = searchResult.Result.Max(element => element.Price);
            // The price range reaches from nothing to the highest price among the hits.
            MaxPrice = (float)HighestPrice;
            OnPropertyChanged(nameof(MaxPrice));
        }

        /// <summary>
        /// Deselects the collected filter items.
        /// </summary>
        private void ClearCategoryFilter()
        {
            foreach (var category in _filterCategories)
            {
                category.Selected = false;
            }

            foreach (var brand in _filterBrands)
            {
                brand.Selected = false;
            }
        }

        /// <summary>
        ///  Tells if the category exists in AllFilterCategories or not.
        /// </summary>
        /// <param name="filterSearchCategory"></param>
        private bool IsFilterCategories(FilterSearchCategory filterSearchCategory)
        {
            // Checking a category also resets the brand flag as a side effect.
            _filterContainsBrand = false;
            
            return _allFilterCategories.SingleOrDefault(element => element.Name.Equals(filterSearchCategory.Name)) != null 
                && filterSearchCategory.Name != LocalizationResources.StartOver;
        }

        private SearchParameters CreateSearchParams(double maxPrice, double minPrice, string brand)
        {
            var searchParameter = SearchParameters;
            // The categories chosen are kept, so the range narrows within them.
            var categories = searchParameter.Categories;
            searchParameter.CopySearchParameters(searchParameter.Value, searchParameter.Type);
            searchParameter.Categories = categories;
            searchParameter.ListId = _listIdCounter;
            // Prices are truncated toward zero, so 99.9 becomes 99.
            searchParameter.MinPrice = (int)minPrice;
            searchParameter.MaxPrice = (int)maxPrice;
            searchParameter.IsFilterMode = true;

            // Brands are appended, so repeated calls build up brand filters on the shared
            // parameters.
            if (!String.IsNullOrEmpty(brand))
                searchParameter.FilterBrands.Add(brand);
            
            return searchParameter;
        }
    }
}
