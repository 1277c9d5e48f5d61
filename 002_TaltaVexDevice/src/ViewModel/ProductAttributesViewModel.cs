using System.Linq;
using TaltaVex.Device.Core;
using System.Collections.ObjectModel;
using TaltaVex.Device.Model;
using TaltaVex.Device.Extensions;
using TaltaVex.Device.Core.i18n;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Controls;
using Autofac;
using TaltaVex.Device.Core.Storage;
using Xamarin.Forms;

namespace TaltaVex.Device.ViewModel
{
    /// <summary>
    /// Lists a product's attributes as translated name/value pairs.
    /// </summary>
    public class ProductAttributesViewModel : BaseViewModel
    {
        private ProductDetail _productDetail;
        private ObservableCollection<NameValue> _items;

        public ProductAttributesViewModel()
        {
        }

        public ProductDetail ProductDetail
        {
            set { _productDetail = value; }
        }

        public ObservableCollection<NameValue> Items
        {
            set { _items = value; }
        }

        /// <summary>
        /// Load the data from product atributes
        /// </summary>
        public void LoadData()
        {
            //Show small spinner
            MessagingCenter.Send<object>(this, MessageConstants.SetActivityIndicatorOn);

            var translator = Container.Factory.Resolve<ITranslator>();
            var language = Container.Factory.Resolve<IStorage>().GetValue<AppLanguageVersion>(Constants.AppLanguageSettings);

            var attributes = _productDetail.Product.productAttributes;

            // Attribute names are translated but their values are shown as they are. An empty
            // attribute list adds nothing.
            for (int i = 0; i < attributes.Count; i++)
            {
                var attribute = attributes[i];

                var nameValue = new NameValue
                {
                    Name = translator.Translate(attribute.name, language),
                    Value = attribute.value
                };

                // Each item is inserted at its attribute index, so existing items in Items are
                // pushed after the new ones.
                _items.Insert(i, nameValue);
            }
        }
    }
}
