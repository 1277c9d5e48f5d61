using System.Collections.ObjectModel;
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
    /// Holds the product, detail and video list for the product page; Product is only read back,
    /// never loaded here.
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

        /// <summary>
        /// Setting a new id discards the cached product so a stale one from an earlier id is not
        /// shown.
        /// </summary>
        public long ProductId
        {
            set
            {
                _productId = value;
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

        /// <summary>
        /// Settings are taken as Storage&lt;SettingsItem&gt; but kept through the IStorage
        /// interface.
        /// </summary>
        public ProductMainViewModel(IProductRepository productRepository, Storage<SettingsItem> settings, ILoyaltyMemberRepository memberRepository)
        {
            _productRepository = productRepository;
            _settings = settings;
            _memberRepository = memberRepository;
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
