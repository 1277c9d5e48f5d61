using TaltaVex.Device.Core.Helper;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Entities.Store;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Service;
using TaltaVex.Device.View;
using Plugin.Connectivity.Abstractions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using TaltaVex.Device.Core.Drawing;
using Toasts.Forms.Plugin.Abstractions;
using Xamarin.Forms;
using Toast = TaltaVex.Device.Helpers.Toast;
using TaltaVex.Device.Core.Device;
using Plugin.Share;
using Plugin.Share.Abstractions;
using TaltaVex.Device.Core;
using TaltaVex.Device.CrossPlatformService.Services;

namespace TaltaVex.Device.ViewModel
{
    public class ProductOverviewViewModel : BaseViewModel
    {
        private readonly IWishListRepository _wishListRepo;
        private readonly IStorage _settings;
        private readonly Model.IStores _stores;
        private readonly IProductRepository _productRepository;
        private readonly WishlistHelper _wishlistHelper;
        private readonly IPdfOpener _pdfOpener;

        private readonly IPdfRepository _pdfRepo;

        private Command _addToWishListCommand;

        private IDevice _device;

        private string _title;

        private bool _isLoadingManual;

        private bool _mapIt;

        public bool NavigateToStore
        {
            set
            {
                _mapIt = value;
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
        private ObservableCollection<FileInfo> _documents;
        public ObservableCollection<FileInfo> Documents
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

        public ProductOverviewViewModel()
        {
            _wishListRepo = Services.Container.Resolve<IWishListRepository>();
            _settings = Services.Container.Resolve<IStorage>();

            _pdfOpener = Services.Container.Resolve<IPdfOpener>();

            _productRepository = Services.Resolve<IProductRepository>();

            _wishlistHelper = new WishlistHelper();

            _stores = Services.Container.Resolve<Model.IStores>();

            _pdfRepo = Services.Resolve<IPdfRepository>();

            CheckAndSetFavoriteStore();
        }


        public string LastUsedWishlist
        {
            get
            {
                if (_wishListRepo != null)
                {
                    return _wishListRepo.GetLastUsedWishlistName();
                }
                return null;
            }
        }

        /// <summary>
        /// Runs from the constructor, before any caller can set FavoriteStore, so the field is
        /// still 0 here. The stored store flag and id are therefore reset on every construction,
        /// and a shelf lookup starts with store 0. Being async void, failures are not seen by the
        /// caller.
        /// </summary>
        private async void CheckAndSetFavoriteStore()
        {
            // A value of 0 is treated as "no store chosen", matching StoreIsSet.
            if (FavoriteStore == 0)
            {
                _settings.SetValue(Key.IsStoreSet, false);
                _settings.SetValue(Key.FavoriteStore, 0);

                UpdateShelves();
            }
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
                // The command is created once and cached, so later reads of this property return
                // the same instance.
                return _addToWishListCommand ?? (_addToWishListCommand = new Command(() =>
                {
                    if (_wishListRepo != null)
                    {
                        // An item already in a list only triggers an info toast and is never added
                        // twice.
                        if (!_wishlistHelper.IsProductAlreadyInList(Product))
                        {
                            // With no last-used wish list there is no target to add to, so the
                            // popup is shown for the user to choose one. If no popup action was
                            // assigned, the tap does nothing.
                            if (LastUsedWishlist != null)
                            {
                                _wishlistHelper.AddToList(Product, _wishListRepo, this.Device);
                                Device.Track.SaveWishlistData(typeof(WishList).ToString(), Key.SaveAddWishList, Product, GetString("Event_Wishlist_ProductAdded"));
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

                            Toast.ShowInfoToast(GetString("ProductAlreadyInWishlist"));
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
                // A store counts as set only when both a non-zero favourite id and a loaded sales
                // channel exist.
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
            get { return GetString("ProductDetail_SelectedLocation"); }
        }

        private string _productShelf;

        /// <summary>
        /// ProductShelf.Shelf and ProductShelf.Section from Wifi tagging
        /// </summary>
        public string ProductShelf
        {
            get { return _productShelf; }
            set
            {
                // A null value is ignored so an earlier shelf is not cleared. This is the only
                // property here that raises change notification.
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
            var shelf =
            await Product.GetProductShelves(Device.Name,
                               Config.GetString("Unknown"),
                               FavoriteStore,
                               Device.Connection.ScanForNetworks(),
                               Device.Http,
                               Device.Network,
                               Service.Device.Instance.Location,
                               Config.GetString("AppId"),
                               Config.GetString("RestUrl"));

            // The shelf text is shown only when both parts are present, so the previous value
            // stays when either part is missing. Example: Section "B" and Shelf "12" give "B 12".
            if (!string.IsNullOrEmpty(shelf.Shelf) && !string.IsNullOrEmpty(shelf.Section))
            {
                ProductShelf = shelf.Section + " " + shelf.Shelf;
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
                return _changeStore ?? (_changeStore = new DelegateCommand(() =>
                {
                    ViewModel.Navigation.PushAsync(new ChangeFavoriteStoreTabbedPage(FavoriteStore, this._mapIt));
                }));
            }
        }

        private ICommand _imageTapped;
        public ICommand ImageTapped
        {
            get
            {
                return _imageTapped ?? (_imageTapped = new DelegateCommand(async () =>
                {
                    await Device.Track.SaveProduct(typeof(IProduct).ToString(), Key.SaveTakeProductScreen, Product.ProductNumber, Product);
                    if (Product.Images.Count != 0)
                    {
                        await ViewModel.Navigation.PushAsync(new GalleryPage { BindingContext = new GalleryViewModel(Product.Images.ToList()) });
                    }

                }));
            }
        }

        private async void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Called on a refresh; CurrentStore must be non-null here. A null stock image keeps
            // the image already shown.
            if (e.PropertyName == Key.IsRefreshed.ToString())
            {
                StockBalanceText = CurrentStore.StockBalanceText;
                if (CurrentStore.StockBalanceImage != null)
                {
                    StockBalanceImage = CurrentStore.StockBalanceImage;
                }

                UpdateShelves();
            }

            // Both the store page reset and an index change close the current modal page.
            if (e.PropertyName == Key.ResetStorePage.ToString())
            {
                await Navigation.PopModalAsync();
            }

            if (e.PropertyName == Key.Index.ToString())
            {
                await Navigation.PopModalAsync();
            }
        }

        public ICommand GoToWishList
        {
            get
            {
                // A new command is built on every read, unlike the cached commands above.
                return new Command(() =>
                        {
                            Navigation.SwapPageInCurrentTabbedPage(new WishListTabbedPage());
                        });
            }
        }

        private async void wishListViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Key.IsContinueShopping.ToString())
            {
                //If continueshopping is set to true, go back and down to startpage
                if (_wishListRepo.IsContinueShopping)
                {
                    await Navigation.PopModalAsync();
                }
            }
        }

        public string SalesPriceValue
        {
            get
            {
                if (Product != null && Product.SalesPrice != null)
                {
                    return Product.SalesPrice;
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
                if (Product != null && Product.OrdPrice != null)
                {
                    return Product.OrdPrice;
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
                return new DelegateCommand(() =>
                {
                    ViewModel.Navigation.PushAsync(new ReviewsPage(Product.ProductNumber, Product.Name, Product.Uom, Product.Reviews));
                });
            }
        }

        public ICommand ShowQuestions
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    ViewModel.Navigation.PushAsync(new QuestionsPage(Product.ProductNumber, Product.Name, Product.Uom, Product.QnA));
                });
            }
        }

        public ICommand ShowSpareparts
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    ViewModel.Navigation.PushAsync(new SparePartsPage(Product.ProductNumber, Product.Name, Product.Uom, this));
                });
            }
        }

        public ICommand ShowAccessories
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    ViewModel.Navigation.PushAsync(new AccessoriesPage(Product.ProductNumber, Product.Name, Product.Uom, this));
                });
            }
        }

        public ICommand ShowAttributes
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    ViewModel.Navigation.PushAsync(new ProductDetailAttributesPage(Product.ProductNumber, Product.Name, Product.Uom, this));
                });
            }
        }

        public ICommand ShowConsumables
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    ViewModel.Navigation.PushAsync(new ConsumablesPage(Product.ProductNumber, Product.Name, Product.Uom, this));
                });
            }
        }

        public ICommand ShowVideos
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    ViewModel.Navigation.PushAsync(new VideosPage(ProductDetail, Videos));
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
                // ProductDetail must be set before this and the other Has* checks are read, or
                // they throw.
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
            // HasVideos is set from outside, while the other three flags are computed from
            // ProductDetail on each read.
            get { return HasReviews || HasQuestions || HasVideos || HasAttributes; }
        }

        private bool _hasStaffledPrices;
        public bool HasStaffledPrices
        {
            get
            {
                if (Product.StaffledPrices != null)
                {
                    // Uses the same condition as the filter in StaffledPrices, so a true result
                    // here guarantees that getter has at least one tier and its First() call
                    // succeeds.
                    return Product.StaffledPrices.Count(x => x.CustomerPrice != Product.SalesPrice || x.ChannelPrice != Product.SalesPrice) != 0;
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
                // Keep only tiers whose channel or customer price differs from the sales price, so
                // a tier repeating the base price gets no row of its own.
                var result = Product.StaffledPrices.Where(x => x.ChannelPrice != Product.SalesPrice || x.CustomerPrice != Product.SalesPrice);
                result = result.OrderBy(x => x.MinimumQuantity);
                // Ordering before grouping means each distinct MinimumQuantity keeps its first
                // entry, and the rows stay in ascending quantity. Duplicate quantities collapse to
                // one row.
                result = result.GroupBy(p => p.MinimumQuantity).Select(g => g.FirstOrDefault());
                var staffledPriceItemModels = new List<StaffledPriceItemModel>();

                // The leading row covers quantities below the first tier at the base sales price.
                // Example: if the lowest tier starts at 10 and the unit is "pcs", the row reads "9
                // pcs <sales price> <label>". First() throws when no tier passes the filter, so
                // this getter must only be read when HasStaffledPrices is true.
                staffledPriceItemModels.Add(new StaffledPriceItemModel
                {
                    Message =
                        (result.First().MinimumQuantity - 1)
                        + " " + Product.Uom + " "
                        + Product.SalesPrice + " "
                        + GetString("PriceExclTax_CustomerPriceLabel")
                });

                // Each tier row shows its minimum quantity followed by "+" and the channel price,
                // not the customer price, even though the filter above also lets in tiers where
                // only the customer price differs.
                foreach (var item in result)
                {
                    staffledPriceItemModels.Add(new StaffledPriceItemModel
                    {
                        Message = item.MinimumQuantity + " "
                        + Product.Uom + "+ "
                        + item.ChannelPrice + " "
                        + GetString("PriceExclTax_CustomerPriceLabel")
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
                    // Mirrors the filter in BulkPrices, which guards that getter's First() call.
                    return Product.Prices.Count(x => x.ChannelPrice != Product.SalesPrice || x.CustomerPrice != Product.SalesPrice) != 0;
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
                // Built the same way as StaffledPrices but from Product.Prices: tiers equal to the
                // sales price are dropped, then rows are sorted by quantity and one row is kept
                // per MinimumQuantity.
                var result = Product.Prices.Where(x => x.ChannelPrice != Product.SalesPrice || x.CustomerPrice != Product.SalesPrice);
                result = result.OrderBy(x => x.MinimumQuantity);
                result = result.GroupBy(p => p.MinimumQuantity).Select(g => g.FirstOrDefault());
                var bulkPriceItemModels = new List<StaffledPriceItemModel>();

                // The lead row shows one less than the lowest bulk tier's quantity at the sales
                // price. First() throws on an empty set, so read this only when HasBulkPrices is
                // true.
                bulkPriceItemModels.Add(new StaffledPriceItemModel
                {
                    Message =
                        (result.First().MinimumQuantity - 1)
                        + " " + Product.Uom + " "
                        + Product.SalesPrice + " "
                        + GetString("PriceExclTax_CustomerPriceLabel")
                });

                foreach (var item in result)
                {
                    bulkPriceItemModels.Add(new StaffledPriceItemModel
                    {
                        Message = item.MinimumQuantity
                        + " " + Product.Uom + "+ "
                        + item.ChannelPrice + " "
                        + GetString("PriceExclTax_CustomerPriceLabel")
                    });
                }

                return bulkPriceItemModels;
            }

        }

        public async void LoadVariants()
        {
            // Busy is created but not ended in this method.
            var busy = new Busy(this);
            var productNumber = new ProductNumbers()
            {
                Numbers = new List<string>() { this.Product.ProductNumber },
                InternetNumbers = new List<string>() { this.Product.ProductNumber },
            };
            var answer = await _productRepository.GetByProductNumber(productNumber);

            // A single result is the product itself, so variants are shown only when more than one
            // product comes back. HasVariants is never reset to false here.
            if (answer.Count > 1)
            {
                VariantProducts = new ObservableCollection<Product>(answer);
                this.HasVariants = true;
            }
        }
        public void LoadDocuments()
        {
            var busy = new Busy(this);
            // Throws if the product has no document list, since the collection constructor needs a
            // non-null source.
            Documents = new ObservableCollection<FileInfo>(this.Product.Documents);
        }
        /// <summary>
        /// Write-only. It forwards straight to IsBusy and does not store a value of its own.
        /// </summary>
        public bool IsLoadingManual
        {
            set
            {
                IsBusy = value;
            }
        }

        public async void ShowManualPdf(FileInfo selectedManual)
        {
            var busy = new Busy(this);

            if (await Device.Connection.HasInternetConnection())
            {
                // The file name is the last path segment of the URL. Split always returns at least
                // one element, so Last() never fails. Manuals with the same final segment share
                // one local file.
                string fileName = selectedManual.Url.Split('/').Last() ?? "";
                
                var pdfByte = await _pdfRepo.GetPdf(selectedManual.Url);
                
                var fileSerivce = Container.Resolve<IFileService>();

                if (pdfByte != null)
                {
                    await fileSerivce.WriteFile(pdfByte, fileName);
                    
                    // Busy ends before the viewer opens, so the busy state does not stay up while
                    // the external viewer is showing.
                    busy.End();
                    _pdfOpener.OpenPdf(fileSerivce.GetFilePath(fileName));
                }
                else
                {
                    // A null download is reported to the user as a manual that no longer exists,
                    // shown for 5 seconds.
                    ToastNotificationType type = ToastNotificationType.Error;
                    string title = "";
                    string body = GetString("ManualNoLongerExist");
                    TimeSpan duration = TimeSpan.FromSeconds(5);

                    var config = new NotificationConfig(type, title, body, duration);

                    var toast = DependencyService.Get<IToastNotificator>();
                    await toast.Notify(config);
                }


            }
            else
            {
                // With no connection nothing is downloaded, and only the error toast for 5 seconds
                // is shown.
                ToastNotificationType type = ToastNotificationType.Error;
                string title = "";
                string body = GetString("ErrorRefreshStock");
                TimeSpan duration = TimeSpan.FromSeconds(5);
                
                var config = new NotificationConfig(type, title, body, duration);
                
                var toast = DependencyService.Get<IToastNotificator>();
                await toast.Notify(config);
            }
        }
    }
}
