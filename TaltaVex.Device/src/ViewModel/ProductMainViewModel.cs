/*
 * Loads one product for a product page and exposes it, its detail, its video list and its title
 * for binding. The settings storage supplies the favourite store id, and the product repository is
 * asked for that store's version of the product when one is set. Setting ProductId only chooses
 * what to load. The actual fetch happens through RefreshCommand, which calls InitializeAsync from
 * the base class, and OnInitializeAsync then fills every bound value and raises one change notice
 * for all of them.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Autofac;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Entities.Settings;
using TaltaVex.Device.Model;
using TaltaVex.Device.Services;
using Xamarin.Forms;

namespace TaltaVex.Device.ViewModel
{
    /// <summary>
    /// Holds the product, detail and video list for the product page, loaded for the favourite
    /// store when one is chosen.
    /// </summary>
    public class ProductMainViewModel : BaseViewModel
    {
        private readonly IProductRepository _productRepository;
        private readonly IStorage _settings;
        private Command _loadProductCommand;
        private Product _product;
        private long _productId;
        private ObservableCollection<string> _videos;
        private ProductDetail _productDetail;
        private readonly ILoyaltyMemberRepository _memberRepository;
        private string _title;

        public long ProductId
        {
            set
            {
                // Only the id is stored here; no load starts until RefreshCommand runs.
                _productId = value;
                // The product loaded for the old id is dropped, so Product reads null until the
                // next load.
                _product = null;
                
            }
        }

        

        public ObservableCollection<string> Videos
        {
            get { return _videos; }
            set
            {
                _videos = value;
            }
        }

        public Product Product
        {
            get { return _product; }
        }

        public ProductDetail ProductDetail
        {
            get { return _productDetail; }
            set
            {
                _productDetail = value;
                
            }
        }

        public ProductMainViewModel(IProductRepository productRepository, Storage<SettingsItem> settings, ILoyaltyMemberRepository memberRepository)
        {
            _productRepository = productRepository;
            _settings = settings;
            _memberRepository = memberRepository;
            // Every run of this command calls InitializeAsync again, so each refresh fetches the
            // product anew.
            _loadProductCommand = new Command(async () => await InitializeAsync());
        }

        /// <summary>
        /// Resolves the product repository, the settings storage and the member repository from
        /// _container, then sets the id to load.
        /// </summary>
        public ProductMainViewModel(long articleId)
            : this(_container.Resolve<IProductRepository>(), _container.Resolve<Storage<SettingsItem>>(), _container.Resolve<ILoyaltyMemberRepository>())
        {
            ProductId = articleId;
        }

        /// <summary>Loads the product again, as each showing of the page does.</summary>
        public Command RefreshCommand => _loadProductCommand;

        protected override async Task OnInitializeAsync()
        {
            // A stored id above zero means a favourite store is chosen, and that store's variant
            // of Get is used with the id narrowed to int.
            var store = _settings.GetValue<long>(StorageKey.FavoriteStoreId);
            _product = store > 0 ? await _productRepository.Get(_productId, (int)store) : await _productRepository.Get(_productId);
            // A product without videos gets an empty list, so the view binds to a list and never
            // to null.
            Videos = new ObservableCollection<string>(_product.Videos ?? new System.Collections.Generic.List<string>());
            ProductDetail = new ProductDetail(_product);
            Title = _product.Name;
            // The empty name tells bindings that every property changed, because the setters of
            // Videos, ProductDetail and Title raise no notice of their own.
            OnPropertyChanged(string.Empty);
        }

        /// <summary>A failure to load is told with the page's title and a way back.</summary>
        protected override void OnErrorInitializing(object sender, ErrorInitializingArgs args)
        {
            args.Title = LocalizationResources.NoNetworkTitle;
            args.CancelText = LocalizationResources.Cancel;
            // The title and cancel text are placed on args before the base handler reads them.
            base.OnErrorInitializing(sender, args);
        }
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
            }
        }
    }
}
