using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using TaltaVex.Device.Core;
using TaltaVex.Device.Core.Controls;
using TaltaVex.Device.Core.Diagnostics;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Exceptions;
using TaltaVex.Device.Extensions;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using TaltaVex.Device.PageModel;
using TaltaVex.Device.Service;
using TaltaVex.Device.ViewModel.Service;
using Xamarin.Forms;
using Plugin.Connectivity.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using TaltaVex.Device.Core.DataAccess;

namespace TaltaVex.Device.ViewModel
{
    /// <summary>
    /// Controls the state of the search flow.
    /// </summary>
    public class SearchViewModel : BaseViewModel
    {
        public bool HaltSearch { get; private set; }
        public string SearchValueNuffed { get; private set; }
        public Product Product { private get; set; }

        private bool _filterContainsBrand;

        public SearchParameters FilterSearchParams { private get; set; }
        public float MaxPrice { private get; set; }
        public float MinPrice { private get; set; }
        public bool IsRangeSliderSearch { private get; set; }
    
        public SearchParameters SearchParameters
        {
            get { return _searchParameters; }
            set { _searchParameters = value; }
        }

        public string SearchValueString
        {
            get { return _searchValueString; }
            private set { _searchValueString = value; }
        }

        public string TotalHits
        {
            private get { return _totalHits; }
            set { _totalHits = value; }
        }

        public double HighestPrice
        {
            private get { return _highestPrice; }
            set { _highestPrice = value; }
        }

        public event EventHandler SearchResultLoaded;

        private readonly IQRCodeScanner _scanner;
        private Command _addToWishListCommand;
        private Command _closeView;
        private readonly IProductRepository _prodRepo;
        private readonly IWishListRepository _wishListRepo;
        private readonly IStorage _settings;
        private readonly ICategories _categories;
        private List<FilterSearchCategory> _allFilterCategories;
        public ObservableCollection<Product> Products;
        private int _listIdCounter;
        private Command _loadSearchResultCommand;
        private Command _filterSearchResultCommand;
        private string copyInitialSearchValue;
        private SearchType _copySearchType;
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
            _scanner = DependencyService.Get<IQRCodeScanner>();
            _prodRepo = DependencyService.Get<IProductRepository>();
            _wishListRepo = DependencyService.Get<IWishListRepository>();
            _settings = DependencyService.Get<IStorage>();
            Products = new ObservableCollection<Product>();
            _allFilterCategories = new List<FilterSearchCategory>();
            _filterCategories = new ObservableCollection<FilterSearchCategory>();
            _filterBrands = new ObservableCollection<FilterSearchBrand>();
            _categories = DependencyService.Get<ICategories>();
            _memberRepository = DependencyService.Get<ILoyaltyMemberRepository>();
            _wishlistHelper = new WishlistHelper(this, DependencyService.Get<IDivider>(), _settings);            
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
                    Log.Screen("SearchResult",string.Format("AddToWishlist('{0}')",Product.Name));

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
                    Log.Screen();
                    PopView();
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
            set { _filterCategories = value; }
        }

        public ObservableCollection<FilterSearchBrand> FilterBrands
        {
            set { _filterBrands = value; }
        }

        public bool IsBrandTapped
        {
            set { _isFilterButtonTapped = value; }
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
                var productResult = await _prodRepo.LoadBarcodeResult(barcode);
                // When no product matches the barcode, the method returns before the busy
                // indicator is cleared, so IsBusy stays set on this path.
                if (productResult == null)
                {
                    return;
                }
                SearchValueNuffed = barcode;
                Product = productResult;
                PushToForefront(PageModelType.SearchResultPage);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Resolve(ex);
                HaltSearch = true;
            }

            // Reached after a successful lookup or after a handled failure, but never after the
            // null-result return above.
            Loading.This().IsBusy = false;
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
                var item = parameter as SearchParameters;
                // A SearchParameters argument starts a new search: it resets the list id counter
                // and keeps the value and type so that later reloads can restore them.
                if (item != null)
                {
                    _searchParameters = item;
                    _listIdCounter = 0;

                    copyInitialSearchValue = item.Value;
                    _copySearchType = item.Type;
                }
                else
                {
                    _filterContainsBrand = false;
                    _filterBrands.Clear();
                    _filterCategories.Clear();

                    _searchParameters = SearchParameters;
                    _searchParameters.CopySearchParameters(copyInitialSearchValue, _copySearchType);

                    _listIdCounter += 1;
                    _searchParameters.ListId = _listIdCounter;
                }

                SearchValueNuffed = _searchParameters.Value;
                SearchValueString = String.Format("\"{0}\"", _searchParameters.Value);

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
                // A category search opens the category page rather than a result list, so no
                // filter data is loaded and no storage subscription is made.
                if (_searchParameters.Type == SearchType.Category)
                {
                    await Loading.This().WhileAsync(LoadCategoryItems(), LoadinStatus.Create(), true);
                    return;
                }

                // The filtered list is loaded first and the unlimited list second, so the
                // unlimited result is what CompleteAndInitialize sees last.
                await LoadProducts();
                await LoadProductSearchListForFilter(_searchParameters.Value, _searchParameters.Type);

                // Removing before adding keeps exactly one storage change subscription however
                // many times the results are reloaded.
                _settings.Changed -= _StorageSettingItemChanged;
                _settings.Changed += _StorageSettingItemChanged;
            }
            catch (Exception ex)
            {
                ExceptionHandler.Resolve(ex);
            }
        }

        private async Task LoadCategoryItems()
        {
            try
            {
                var categoryItems = await _categories.LoadCategoryItems(_searchParameters.Value);
                var categories = Mapper.Map<IEnumerable<CategoryItem>, IEnumerable<CategoryItem>>(categoryItems);
                PushToForefront(new CategoryPageModel(categories, _searchParameters.Texts, _searchParameters.Values));
            }
            catch (Exception e)
            {
                ExceptionHandler.Resolve(e);
            }
        }

        private async Task LoadFilteredSearchResult(object o)
        {
            await Loading.This().WhileAsync(Filter());
        }

        /// <summary>
        /// Each guard ends the filter step without reloading: when filter mode is already active,
        /// when no filter button was tapped, when a non-filter category is selected, or when
        /// nothing is selected.
        /// </summary>
        private async Task Filter()
        {
            if (IsInCategory())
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
            if (filterItem.Name == PageResources.FilterSearchCancelSelection)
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
                        _searchParameters.Categories.Add(filterSearchCategoryItem.Id);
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
            await Loading.This().WhileAsync(LoadProductsAsync(), LoadinStatus.Create(), true);
        }

        private async Task LoadProductsAsync()
        {
            try
            {
                var productList = await _prodRepo.LoadProducts(_searchParameters);
                CompleteAndInitialize(productList);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Resolve(ex);
                // When the online load fails, the list is swapped for the repository's cached
                // products, which replaces the collection instance instead of refilling it.
                Products = _prodRepo.CachedProduct(SearchParameters);
            }
            
        }

        /// <summary>
        /// Runs as async void from the storage event; only a favourite store change leads to a
        /// reload, and the list is emptied first so results from the old store are not shown
        /// together with the new ones.
        /// </summary>
        private async void _StorageSettingItemChanged(object sender, StorageSettingItemChangedEventArgs e)
        {
            if (e.StorageSettingItem.Key == StorageKeys.FavoriteStore.ToString())
            {
                await _settings.SaveValue(StorageKeys.FavoriteStore.ToString(), (int) e.StorageSettingItem.Value);
                Products.Clear();
                await LoadProducts();
            }
        }

        private async Task LoadProductSearchListForFilter(string searchValue, SearchType searchType)
        {
            try
            {
                // This request goes through the wishlist helper so the full hit list comes back;
                // it provides the filter categories, brands, total hits and highest price.
                var productList = await _prodRepo.LoadProducts(_wishlistHelper.CreateRequest(searchValue, searchType));

                ClearCategoryFilter();
                
                if (productList.HasItems)
                {
                    StoreFilterItems(productList);
                    
                    // Add wishlist for products not loaded from URL with wishlist...
                    // Add with no limits...
                    var all = new ProductSearchResult();
                    foreach (var p in productList.Result)
                    {
                        // Products not yet marked as in the wishlist are checked against the
                        // repository's wishlists before they are shown.
                        if (!p.IsInWishlist)
                            _wishListRepo.CheckIfProductAlreadyExistInList(_wishListRepo.Wishlists, p);
                        all.Result.Add(p);
                    }
                    CompleteAndInitialize(all);                    
                }
            }
            catch (Exception e)
            {
                // A not-found result is shown to the user as an information alert, while every
                // other error goes to the common handler.
                if (e is OnlineRequestIsNotFoundException)
                {
                    await Application.Current.MainPage.DisplayAlert("Information", e.Message, "OK");
                }
                else
                {
                    ExceptionHandler.Resolve(e);
                }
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
            var filteredList = await _prodRepo.LoadProducts(CreateSearchParams(float.Parse(searchMaxPrice), 
                                    float.Parse(searchMinPrice), 
                                    searchBrand));

            CompleteAndInitialize(filteredList);
        }

        
        private async Task LoadFilteredProductSearchList(object parameters)
        {
            try
            {
                // The parameter has to be a Tuple of three strings: max price, min price and
                // brand, in that order; any other type throws and the error goes to the handler.
                var tuple = (Tuple<string, string, string>)parameters;
                var filteredList = await _prodRepo.LoadProducts(CreateSearchParams(float.Parse(tuple.Item1), 
                                        float.Parse(tuple.Item2), 
                                        tuple.Item3));
                
                CompleteAndInitialize(filteredList);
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
                var filteredList = await _prodRepo.LoadProducts(_searchParameters);

                CompleteAndInitialize(filteredList);
            }
            catch (Exception e)
            {
                ExceptionHandler.Resolve(e);
            }
        }

        /// <summary>
        /// Checks if the filter mode is already active.
        /// </summary>
        private bool IsInCategory()
        {
            // Filter mode counts as active when the parameters say so or when the selected entry
            // is one of the stored filter categories.
            var filterIsCategories = _filterCategories.SingleOrDefault((element) => element.Selected && IsFilterCategories(element));

            return _searchParameters.IsFilterMode || filterIsCategories != null;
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

        private void SelectCategory(string i)
        {
            var item = _filterCategories.SingleOrDefault((element) => element.Name == i);
            if (item == null)
                return;
            item.Selected = true;

            // Picking the search results entry clears any selected brand, so the unfiltered result
            // list never shows alongside a brand selection.
            if (item.Name == "Sökresultat för "+'"'+SearchParameters.Value+'"')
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

            // The parent entry is built from _searchValueString, which already wraps the value in
            // quotes.
            string parentSearchString = string.Format(FilterCategoryConstants.SearchResultsFor, _searchValueString);
            if (_filterCategories.SingleOrDefault(element => element.Name.Equals(parentSearchString)) != null)
                SelectCategory(string.Format(FilterCategoryConstants.SearchResultsFor, _searchValueString));
            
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

        private async Task LoadSelectedFilercategory(IDictionary<string, List<KeyItem>> searchFilterValues)
        {
            await Loading.This().WhileAsync(LoadSelectedFilterCategoryAsync(searchFilterValues));

        } 

        private async Task LoadSelectedFilterCategoryAsync(IDictionary<string, List<KeyItem>> searchFilterValues)
        {
            await LoadProducts();
            await UpdateFilteringItems(searchFilterValues);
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

            var filterItemsbyProduct = await _prodRepo.LoadHitProducts(CreateSearchParameters(searchFilterValues));

            StoreFilterItems(filterItemsbyProduct); 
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
                var categoryId = (CategoryKey)category;
                searchParameter.Categories.Add(categoryId.Key);   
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
        /// <param name="filterItemsbyProduct"></param>
        private void StoreFilterItems(ProductSearchResult filterItemsbyProduct)
        {
            _allFilterCategories = Mapper.Map<IEnumerable<FilterItemCategory>, IEnumerable<FilterSearchCategory>>(filterItemsbyProduct.FilterItems.FilterCategories).ToList();
            _filterBrands = Mapper.Map<IEnumerable<FilterItemBrand>, ObservableCollection<FilterSearchBrand>>(filterItemsbyProduct.FilterItems.FilterBrands);

            var filterSearchCategories = Mapper.Map<IEnumerable<FilterItemCategory>, IEnumerable<FilterSearchCategory>>(filterItemsbyProduct.FilterItems.FilterCategories);
            _filterCategories = new ObservableCollection<FilterSearchCategory>(filterSearchCategories);
            // The choose category entry is moved to the top of the list after it is rebuilt from
            // the result.
            _filterCategories.SetFirstItemOf(FilterCategoryConstants.ChooseCategory);
            SelectCategory(String.Format(FilterCategoryConstants.SearchResultsFor, _searchParameters.Value));

            TotalHits = string.Format(PageResources.ResultCount, filterItemsbyProduct.TotalHits.ToString("D"));
            // Max throws on an empty Result, so callers must only pass results that contain hits.
            HighestPrice = filterItemsbyProduct.Result.Max(element => element.Price);
        }

        /// <summary>
        /// Deselects the collected filter items.
        /// </summary>
        private void ClearCategoryFilter()
        {
            foreach (var index in _filterCategories)
            {
                index.Selected = false;
            }

            foreach (var index in _filterBrands)
            {
                index.Selected = false;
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
                && filterSearchCategory.Name != PageResources.FilterSearchCancelSelection;
        }

        private SearchParameters CreateSearchParams(double maxPrice, double minPrice, string brand)
        {
            var searchParameter = SearchParameters;
            searchParameter.CopySearchParameters(searchParameter.Value, searchParameter.Type);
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
