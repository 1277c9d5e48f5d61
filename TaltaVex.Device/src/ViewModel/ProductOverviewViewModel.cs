/*
 * Holds the state and commands for a product's overview tab. The page sets ProductDetail, and the
 * base initialization then reaches OnInitializeAsync. That method copies the product out of
 * ProductDetail, works out stock text and icons for the favourite store, and starts async shelf,
 * document and variant loads. Most setters raise no change notification, so bindings refresh
 * through one blanket OnPropertyChanged at the end of initialization. The exceptions are
 * ProductShelf, and the variant properties, which signal on their own. Commands push store, image
 * and wishlist views, switch the parent tab page, and download manuals to local files before
 * opening them.
 */
using Autofac;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Common.Resources;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Entities.Store;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using TaltaVex.Device.Views;
using Plugin.Connectivity.Abstractions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Threading.Tasks;
using TaltaVex.Device.Core.Services.GoogleAnalytics;
using Xamarin.Forms;
using Toast = TaltaVex.Device.Helpers.Toast;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core;

namespace TaltaVex.Device.ViewModel
{
    /// <summary>
    /// Implements IProductTabViewModel, so it serves as one of the product page's tabs. Commands
    /// such as ShowReviews move to sibling tabs of the same TabbedPage.
    /// </summary>
    public class ProductOverviewViewModel : BaseViewModel, IProductTabViewModel
    {
        /// <summary>
        /// These services are resolved from the base class container in the constructor and are
        /// never replaced afterwards.
        /// </summary>
        private readonly IWishListRepository _wishListRepo;
        private readonly IStorage _settings;
        private readonly Model.IStores _stores;
        private readonly IProductRepository _productRepository;
        private readonly WishlistHelper _wishlistHelper;
        private readonly IPdfOpener _pdfOpener;

        private readonly IPdfRepository _pdfRepo;

        /// <summary>
        /// Built lazily by AddToWishList and then reused, so bindings always get the same command
        /// instance.
        /// </summary>
        private Command _addToWishListCommand;

        private IDevice _device;

        private string _title;

        private bool _isLoadingManual;

        private bool _navigateToStore;

        public bool NavigateToStore
        {
            set
            {
                _navigateToStore = value;
            }
        }

        //Keep the index here cause this model only have the product and productsharedmodel does not tell what item it was clicked on from the startpage
        private int _index;
        public int Index
        {
            set
            {
                _index = value;
            }
            get
            {
                return _index;
            }
        }

        /// <summary>
        /// List of video url:s used in ProductOverview
        /// </summary>
        /// <param name="value"></param>
        private ObservableCollection<string> _videos;
        /// <summary>
        /// The setter only stores the new collection. It raises no change event, so the view sees a
        /// replacement only after OnInitializeAsync's blanket notification.
        /// </summary>
        public ObservableCollection<string> Videos
        {
            set
            {
                if (_videos != value)
                    _videos = value;
            }
            get
            {
                return _videos;
            }
        }

        /// <summary>
        /// Product detail model
        /// </summary>
        /// <param name="value"></param>
        private Model.ProductDetail _productDetail;
        public Model.ProductDetail ProductDetail
        {
            set
            {
                if (_productDetail != value)
                    _productDetail = value;
            }
            get
            {
                return _productDetail;
            }
        }


        /// <summary>
        /// True if product has variants 
        /// </summary>
        /// <param name="value"></param>
        private bool _hasVariants;
        public bool HasVariants
        {
            set
            {
                if (_hasVariants != value)
                    _hasVariants = value;
            }
            get
            {
                return _hasVariants;
            }
        }

        /// <summary>
        /// List of variant products relative this product
        /// </summary>
        /// <param name="value"></param>
        private ObservableCollection<Product> _variantProducts;
        public ObservableCollection<Product> VariantProducts
        {
            set
            {
                if (_variantProducts != value)
                    _variantProducts = value;
            }
            get
            {
                return _variantProducts;
            }
        }

        /// <summary>
        /// Returns true if the product has any manuals at all. If not, the page can be hidden
        /// </summary>
        public bool HasManuals
        {
            get
            {
                //Check if manuals exists
                if (Documents != null && Documents.Count != 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// List of Documents in ProductOverview
        /// </summary>
        /// <param name="value"></param>
        private ObservableCollection<Document> _documents = new ObservableCollection<Document>();
        /// <summary>
        /// Starts as an empty collection rather than null, so HasManuals is false before
        /// LoadDocuments runs.
        /// </summary>
        public ObservableCollection<Document> Documents
        {
            set
            {
                if (_documents != value)
                    _documents = value;
            }
            get
            {
                return _documents;
            }
        }

        /// <summary>
        /// Product object used in ProductOverview
        /// </summary>
        /// <param name="value"></param>
        private Product _product;
        public Product Product
        {
            set
            {
                if (_product != value)
                    _product = value;

            }
            get
            {
                return _product;
            }
        }
        /// <summary>
        /// True if store has stockbalance
        /// </summary>
        /// <param name="value"></param>
        private bool _stockBalanceExist;
        /// <summary>
        /// Its setter is private because only OnInitializeAsync decides it, from the favourite
        /// store and the product's stock.
        /// </summary>
        public bool StockBalanceExist
        {
            private set
            {
                if (_stockBalanceExist != value)
                    _stockBalanceExist = value;
            }
            get
            {
                return _stockBalanceExist;
            }
        }

        /// <summary>
        /// Text string with the stocks (i.e "In stock", "Out of stock")
        /// </summary>
        /// <param name="value"></param>
        private string _stockBalanceText;
        public string StockBalanceText
        {
            private set
            {
                if (_stockBalanceText != value)
                    _stockBalanceText = value;
            }
            get
            {
                return _stockBalanceText;
            }
        }

        /// <summary>
        /// Path to image string that represents stock image (i.e "Green", "Gray")
        /// </summary>
        /// <param name="value"></param>
        private string _stockBalanceImage;
        public string StockBalanceImage
        {
            set
            {
                if (_stockBalanceImage != value)
                    _stockBalanceImage = value;
            }
            get
            {
                return _stockBalanceImage;
            }
        }

        private int _favoriteStore;
        public int FavoriteStore
        {
            set
            {
                if (_favoriteStore != value)
                    _favoriteStore = value;
            }
            get
            {
                return _favoriteStore;
            }
        }

        /// <summary>
        /// Every dependency is resolved before CheckAndSetFavoriteStore runs, because that method
        /// reads _settings and _stores.
        /// </summary>
        public ProductOverviewViewModel()
        {
            _wishListRepo = _container.Resolve<IWishListRepository>();
            _settings = _container.Resolve<IStorage>();

            _pdfOpener = _container.Resolve<IPdfOpener>();

            _productRepository = _container.Resolve<IProductRepository>();

            _wishlistHelper = new WishlistHelper();

            _stores = _container.Resolve<Model.IStores>();

            _pdfRepo = _container.Resolve<IPdfRepository>();
            _device = _currentDevice;

            CheckAndSetFavoriteStore();
            // The lambda reads Product when the command executes, not now. At construction Product
            // is still null, and it is filled in by OnInitializeAsync.
            StockInOtherStores = new Command(() => Navigation.PushAsync(new StoreChooserView(Product.ArticleId)));
        }

        /// <summary>Opens the stores with their stock of the product.</summary>
        public ICommand StockInOtherStores { get; }

        /// <summary>
        /// The product that the page was given: its prices, its stock and shelf in the favourite
        /// store, its variants and documents.
        /// </summary>
        protected override Task OnInitializeAsync()
        {
            // ProductDetail must already be set, either by the page or by LoadProductAsync;
            // otherwise this line throws.
            Product = ProductDetail.Product;
            Title = Product.Name;
            // Called again here so that a favourite store chosen after construction, in the store
            // chooser, is used for this showing.
            CheckAndSetFavoriteStore();
            // A store shown before may have had a shelf that this one lacks.
            _productShelf = null;
            // Stock is only shown when a favourite store resolves and the product carries a stock
            // value. With no store or no value, StockBalanceExist is false and the text, icon and
            // shelf keep their previous values.
            StockBalanceExist = StoreIsSet && Product.Stock.HasValue;
            if (StockBalanceExist)
            {
                var stock = Product.Stock.Value;
                // Thresholds: 0 gives out of stock, 2 or less gives low stock, and anything higher
                // is in stock. For example, a stock of 1 gives LowStock, and 5 gives InStock. A
                // negative value also falls under the low stock branch.
                StockBalanceText = stock == 0 ? LocalizationResources.OutOfStock : stock <= 2 ? LocalizationResources.LowStock : LocalizationResources.InStock;
                StockBalanceImage = stock == 0 ? IconResources.OutOfStock : stock <= 2 ? IconResources.LowStock : IconResources.InStock;
                // Not awaited. The shelf arrives later and raises its own change through the
                // ProductShelf setter.
                UpdateShelves();
            }
            // A missing video list becomes an empty collection, so HasVideos is false instead of
            // throwing.
            Videos = new ObservableCollection<string>(Product.Videos ?? new List<string>());
            HasVideos = Videos.Count > 0;
            LoadDocuments();
            LoadVariants();
            // An empty property name tells bindings that every property may have changed. This is
            // how the silent setters above reach the view. The variant and shelf results may
            // arrive after this line and notify separately.
            OnPropertyChanged(string.Empty);
            return Task.CompletedTask;
        }

        /// <summary>Loads the product by its id, as a page of its own shows it.</summary>
        public async Task LoadProductAsync(long articleId)
        {
            // ProductDetail is replaced before initialization is awaited, because
            // OnInitializeAsync reads it.
            ProductDetail = new ProductDetail(await _productRepository.Get(articleId));
            await InitializeAsync();
        }

        /// <summary>Shows the product page's tab of that kind.</summary>
        private void SelectTab<TTab>() where TTab : Page
        {
            // Does nothing unless the current page is a TabbedPage. First throws
            // InvalidOperationException if no child of that page type exists.
            if (Navigation.CurrentPage is TabbedPage tabs)
                tabs.CurrentPage = tabs.Children.OfType<TTab>().First();
        }


        public string LastUsedWishlist
        {
            get
            {
                // Null whenever the repository did not resolve. AddToWishList reads a null here as
                // "no last used list" and shows the popup instead.
                if (_wishListRepo != null)
                {
                    return _wishlistHelper.LastUsedWishlist;
                }
                return null;
            }
        }

        /// <summary>
        /// Runs from the constructor: the favourite store is read from the settings, where the
        /// store chooser keeps it; 0 means none is chosen.
        /// </summary>
        private void CheckAndSetFavoriteStore()
        {
            // The stored value is a long and is cast to int. A missing setting only counts as "no
            // store" if GetValue returns 0 for it.
            FavoriteStore = (int)_settings.GetValue<long>(StorageKey.FavoriteStoreId);
            // When the id is 0, CurrentStore is left as it was, and StoreIsSet is still false
            // because it also checks FavoriteStore.
            if (FavoriteStore != 0)
                CurrentStore = _stores.GetStoreById(FavoriteStore);
        }

        private Action _showPopupAddToWishlist;
        public Action ShowPopupAddToWishlist
        {
            set
            {
                if (_showPopupAddToWishlist != value)
                    _showPopupAddToWishlist = value;
            }
            get
            {
                return _showPopupAddToWishlist;
            }
        }

        public Command AddToWishList
        {
            get
            {
                // Does nothing when the repository is missing. For a product not yet in a
                // wishlist, it adds the product straight to the last used list and tracks the
                // event. With no last used list, it calls the popup action if the view set one. A
                // product already in a wishlist only gets the info toast.
                return _addToWishListCommand ?? (_addToWishListCommand = new Command(() =>
                {
                    if (_wishListRepo != null)
                    {
                        if (!Product.IsInWishlist)
                        {
                            if (LastUsedWishlist != null)
                            {
                                _wishlistHelper.AddToWishlist(Product, LastUsedWishlist);
                                _googleAnalytics?.TrackEvent(GAEventCategory.Wishlist, GAEventAction.Add, Product.Name);
                            }
                            else
                            {
                                if (_showPopupAddToWishlist != null)
                                {
                                    _showPopupAddToWishlist();
                                }
                            }
                        }
                        else
                        {

                            Toast.ShowInfoToast(LocalizationResources.AddedToShoppingList);
                        }
                    }
                }));
            }
        }

        private TaltaVex.Device.Entities.Store.SalesChannel _currentStore;
        public TaltaVex.Device.Entities.Store.SalesChannel CurrentStore
        {
            set
            {
                if (_currentStore != value)
                    _currentStore = value;
            }
            get
            {
                return _currentStore;
            }
        }


        /// <summary>
        /// property isStoreSet
        /// </summary>

        public bool StoreIsSet
        {
            get
            {
                // Both are required: a stored id whose store cannot be found gives a null
                // CurrentStore, and the store then counts as unset.
                return FavoriteStore != 0
                    && CurrentStore != null;
            }
        }

        /// <summary>
        /// property isStoreNotSet
        /// </summary>
        public bool StoreIsNotSet
        {
            get { return !StoreIsSet; }
        }

        /// <summary>
        /// A string used in labelChangeStore String template or showing a string to change store
        /// </summary>
        public string LabelChangeStoreText
        {
            get { return LocalizationResources.ChangeStore; }
        }

        private string _productShelf;

        /// <summary>
        /// ProductShelf.Shelf and ProductShelf.Section from Wifi tagging
        /// </summary>
        public string ProductShelf
        {
            get { return _productShelf; }
            // Null is ignored, so a shelf cannot be cleared through this setter. It is the only
            // setter here that raises its own change event.
            set
            {
                if (value != null)
                {
                    _productShelf = value;
                    OnPropertyChanged();
                }

            }
        }

        /// <summary>
        /// Fetches and updates Wifi shelves for the favorite store
        /// </summary>
        public async void UpdateShelves()
        {
            // async void, so callers cannot await it, and any exception is not returned to them.
            // Only the first shelf returned for this product and store is used. An empty result
            // gives null, which the checks below treat as missing parts.
            var shelf = (await _productRepository.GetShelves(Product.ArticleId, FavoriteStore)).FirstOrDefault();

            // The shelf text is shown only when both parts are present, so the previous value
            // stays when either part is missing. Example: "Gång 4" and "12" give "Gång 4 12".
            if (!string.IsNullOrEmpty(shelf?.ShelfNumber) && !string.IsNullOrEmpty(shelf?.ShelfName))
            {
                ProductShelf = shelf.ShelfName + " " + shelf.ShelfNumber;
            }
        }


        private ICommand _changeStore;
        /// <summary>
        /// ChangeStoreCommand, Command that continues the selected store from changeStore viewModel to Product Overveiw
        /// </summary>
        public ICommand ChangeStore
        {
            get
            {
                // Cached like AddToWishList. Unlike StockInOtherStores, it opens the store chooser
                // without an article id.
                return _changeStore ?? (_changeStore = new Command(() =>
                {
                    Navigation.PushAsync(new StoreChooserView());
                }));
            }
        }

        private ICommand _imageTapped;
        public ICommand ImageTapped
        {
            get
            {
                return _imageTapped ?? (_imageTapped = new Command(async () =>
                {
                    // The view event is tracked even when the product has no images and nothing
                    // opens.
                    _googleAnalytics?.TrackEvent(GAEventCategory.Product, GAEventAction.View, Product.ProductNumber);
                    if (Product.Images.Count != 0)
                    {
                        // The carousel starts at Index, the image position the view last recorded.
                        await Navigation.PushAsync(new FullscreenImageCarouselView(Product.Images.ToList(), Index));
                    }

                }));
            }
        }

        public ICommand GoToWishList
        {
            get
            {
                // A new Command is built on each read. This is harmless here because the command
                // holds no state.
                return new Command(() =>
                        {
                            RootView.Current.HandleMenuOptionSelectedAsync(MenuType.WishList);
                        });
            }
        }

        public string SalesPriceValue
        {
            get
            {
                if (Product != null)
                {
                    // "0.00" always gives two decimals, with the current culture's separator. For
                    // example, 12.5 becomes "12.50" or "12,50".
                    return Product.Price.ToString("0.00");
                }
                else
                {
                    return "";
                }
            }
        }

        public string OrdinaryPriceValue
        {
            get
            {
                // An empty string, not "0.00", when there is no ordinary price, so the view can
                // hide it.
                if (Product != null && Product.OrdPrice != null)
                {
                    return Product.OrdPrice.Value.ToString("0.00");
                }
                else
                {
                    return "";
                }

            }
        }

        public ICommand ShowReviews
        {
            get
            {
                // This and the following Show commands each pick the sibling tab by its page type
                // through SelectTab.
                return new Command(() =>
                {
                    SelectTab<ProductReviewsView>();
                });
            }
        }

        public ICommand ShowQuestions
        {
            get
            {
                return new Command(() =>
                {
                    SelectTab<ProductQuestionsView>();
                });
            }
        }

        public ICommand ShowSpareparts
        {
            get
            {
                return new Command(() =>
                {
                    SelectTab<ProductSparepartsView>();
                });
            }
        }

        public ICommand ShowAccessories
        {
            get
            {
                return new Command(() =>
                {
                    SelectTab<ProductAccessoriesView>();
                });
            }
        }

        public ICommand ShowAttributes
        {
            get
            {
                return new Command(() =>
                {
                    SelectTab<ProductAttributesView>();
                });
            }
        }

        public ICommand ShowConsumables
        {
            get
            {
                return new Command(() =>
                {
                    SelectTab<ProductConsumablesView>();
                });
            }
        }

        public ICommand ShowVideos
        {
            get
            {
                return new Command(() =>
                {
                    SelectTab<ProductVideosView>();
                });
            }
        }

        public string Title
        {
            set
            {
                _title = value;
            }
            get
            {
                return _title;
            }
        }


        public bool HasReviews
        {
            get
            {
                // These Has properties read ProductDetail without a null check, so they are only
                // safe to bind after ProductDetail is set.
                if (ProductDetail.Reviews != null)
                {
                    return ProductDetail.Reviews.Count != 0;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool HasQuestions
        {
            get
            {
                if (ProductDetail.QnA != null)
                {
                    return ProductDetail.QnA.Count != 0;
                }
                else
                {
                    return false;
                }
            }
        }

        private bool _hasVideos;
        public bool HasVideos
        {
            set
            {
                if (_hasVideos != value)
                    _hasVideos = value;
            }
            get
            {
                return _hasVideos;
            }
        }

        public bool HasAttributes
        {
            get
            {
                if (ProductDetail.Attributes != null)
                {
                    return ProductDetail.Attributes.Count != 0;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool HasSubPages
        {
            // HasVideos is a stored flag set in OnInitializeAsync. The other three are computed
            // from ProductDetail on each read.
            get { return HasReviews || HasQuestions || HasVideos || HasAttributes; }
        }

        private bool _hasStaffledPrices;
        public bool HasStaffledPrices
        {
            get
            {
                if (Product.StaffledPrices != null)
                {
                    // True when at least one tier differs from the shelf price in either the
                    // customer price or the channel price.
                    return Product.StaffledPrices.Count(x => x.CustomerPrice != Product.Price || x.ChannelPrice != Product.Price) != 0;
                }
                else
                {
                    return false;
                }
            }
        }

        public List<StaffledPriceItemModel> StaffledPrices
        {
            get
            {
                // Precondition: at least one tier must pass this filter, or First below throws.
                // HasStaffledPrices checks exactly this condition.
                var result = Product.StaffledPrices.Where(x => x.ChannelPrice != Product.Price || x.CustomerPrice != Product.Price);
                result = result.OrderBy(x => x.MinimumQuantity);
                // GroupBy keeps the order of the sorted sequence, so taking the first element of
                // each group leaves one tier per minimum quantity, in ascending order.
                result = result.GroupBy(p => p.MinimumQuantity).Select(g => g.FirstOrDefault());
                var staffledPriceItemModels = new List<StaffledPriceItemModel>();

                // The lead row covers quantities below the lowest tier, at the ordinary price. For
                // example, with Price 100, Uom "st", currency "kr" and tiers at 5 for 90 and 10
                // for 80, the rows are "4 st 100 kr", "5 st+ 90 kr" and "10 st+ 80 kr".
                staffledPriceItemModels.Add(new StaffledPriceItemModel
                {
                    Message =
                        (result.First().MinimumQuantity - 1)
                        + " " + Product.Uom + " "
                        + Product.Price + " "
                        + ProductDetail.SalesPrice.CurrencySymbol
                });

                foreach (var item in result)
                {
                    // Each tier shows its ChannelPrice, even when the filter admitted it only
                    // because the CustomerPrice differed.
                    staffledPriceItemModels.Add(new StaffledPriceItemModel
                    {
                        Message = item.MinimumQuantity + " "
                        + Product.Uom + "+ "
                        + item.ChannelPrice + " "
                        + ProductDetail.SalesPrice.CurrencySymbol
                    });
                }

                return staffledPriceItemModels;
            }
        }

        private bool _hasBulkPrices;
        public bool HasBulkPrices
        {
            get
            {
                if (Product.Prices != null)
                {
                    // Same rule as HasStaffledPrices, applied to Product.Prices.
                    return Product.Prices.Count(x => x.ChannelPrice != Product.Price || x.CustomerPrice != Product.Price) != 0;
                }
                else
                {
                    return false;
                }
            }
        }

        public List<StaffledPriceItemModel> BulkPrices
        {
            get
            {
                // Built the same way as StaffledPrices, and it needs HasBulkPrices to be true for
                // the same reason: First throws when no price passes the filter.
                var result = Product.Prices.Where(x => x.ChannelPrice != Product.Price || x.CustomerPrice != Product.Price);
                result = result.OrderBy(x => x.MinimumQuantity);
                result = result.GroupBy(p => p.MinimumQuantity).Select(g => g.FirstOrDefault());
                var bulkPriceItemModels = new List<StaffledPriceItemModel>();

                bulkPriceItemModels.Add(new StaffledPriceItemModel
                {
                    Message =
                        (result.First().MinimumQuantity - 1)
                        + " " + Product.Uom + " "
                        + Product.Price + " "
                        + ProductDetail.SalesPrice.CurrencySymbol
                });

                foreach (var item in result)
                {
                    bulkPriceItemModels.Add(new StaffledPriceItemModel
                    {
                        Message = item.MinimumQuantity
                        + " " + Product.Uom + "+ "
                        + item.ChannelPrice + " "
                        + ProductDetail.SalesPrice.CurrencySymbol
                    });
                }

                return bulkPriceItemModels;
            }

        }

        public async void LoadVariants()
        {
            // Busy is held across the await and is disposed only after the variants arrive.
            using (new Busy(this))
            {
            // Reads Product, so it must run after OnInitializeAsync has set it.
            var variants = await _productRepository.GetVariants(this.Product.ArticleId);

            // Variants are shown when any comes back.
            // HasVariants is never reset to false here.
            if (variants.Count > 0)
            {
                // These two properties notify on their own because this result usually arrives
                // after OnInitializeAsync's blanket notification.
                VariantProducts = new ObservableCollection<Product>(variants);
                this.HasVariants = true;
                OnPropertyChanged(nameof(VariantProducts));
                OnPropertyChanged(nameof(HasVariants));
            }
            }
        }
        public void LoadDocuments()
        {
            using (new Busy(this))
            {
                // Copies the product's document list into a new collection. A null list makes the
                // ObservableCollection constructor throw.
                Documents = new ObservableCollection<Document>(this.Product.Documents);
            }
        }
        public bool IsLoadingManual
        {
            set
            {
                // Write-only: it forwards straight to the base IsBusy.
                IsBusy = value;
            }
        }

        public async void ShowManualPdf(Document selectedManual)
        {
            // Not in a using block. Each branch below disposes it itself, before opening the PDF
            // or showing a toast.
            var busy = new Busy(this);

            if (!await InternetIsUnavailable())
            {
                // The file name is the last segment of the URL. For example, ".../docs/manual.pdf"
                // gives "manual.pdf", and an existing file of that name is written over.
                string fileName = selectedManual.Url.Split('/').Last() ?? "";
                
                var pdfBytes = await _pdfRepo.GetPdf(selectedManual.Url);
                
                var fileService = _container.Resolve<IFileService>();

                if (pdfBytes != null)
                {
                    // The file must be fully written before its path is handed to the PDF opener.
                    await fileService.WriteFile(pdfBytes, fileName);
                    
                    busy.Dispose();
                    _pdfOpener.OpenPdf(fileService.GetFilePath(fileName));
                }
                else
                {
                    // A null download is reported to the user as a manual that no longer exists.
                    busy.Dispose();
                    Toast.ShowErrorToast(LocalizationResources.OfflineHeader + ": " + selectedManual.Name);
                }


            }
            else
            {
                // With no connection nothing is downloaded, and only the error toast is shown.
                busy.Dispose();
                Toast.ShowErrorToast(LocalizationResources.NoNetworkMessage);
            }
        }
    }
}
