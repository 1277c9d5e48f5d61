/*
 * Fills a list of name and value rows from a product's attributes for a product tab. ProductDetail
 * must be set before initialization, which calls LoadData. Each attribute name is shown in its
 * localized form when a resource of that name exists.
 */
using System.Linq;
using TaltaVex.Device.Core;
using System.Collections.ObjectModel;
using TaltaVex.Device.Model;
using TaltaVex.Device.Extensions;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Controls;
using System.Threading.Tasks;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Common.Resources;
using Xamarin.Forms;

namespace TaltaVex.Device.ViewModel
{
    public class ProductAttributesViewModel : BaseViewModel, IProductTabViewModel
    {
        /// <summary>
        /// Write-only through ProductDetail; LoadData reads its Attributes.
        /// </summary>
        private ProductDetail _productDetail;
        private ObservableCollection<NameValue> _items = new ObservableCollection<NameValue>();

        public ProductAttributesViewModel()
        {
        }

        public ProductDetail ProductDetail
        {
            set { _productDetail = value; }
        }

        public ObservableCollection<NameValue> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        protected override Task OnInitializeAsync()
        {
            LoadData();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Load the data from product atributes
        /// </summary>
        public void LoadData()
        {
            //Show small spinner
            MessagingCenter.Send<object>(this, MessageResources.SetActivityIndicatorOn);

            var attributes = _productDetail.Attributes;

            for (int i = 0; i < attributes.Count; i++)
            {
                var attribute = attributes[i];

                // ResourceManager.GetString returns null for a name with no resource, so the raw
                // attribute name is shown instead.
                var nameValue = new NameValue(
                    LocalizationResources.ResourceManager.GetString(attribute.Name, LocalizationResources.Culture) ?? attribute.Name,
                    attribute.Value);

                // Inserts at position i, so the new rows come before any already in the list:
                // existing [a, b] with attributes [x, y] gives [x, y, a, b].
                _items.Insert(i, nameValue);
            }
        }
    }
}
