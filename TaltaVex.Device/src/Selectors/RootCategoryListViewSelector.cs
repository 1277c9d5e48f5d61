/*
 * Template selector for the root category list that ignores the item and container and returns
 * whatever template XAML set through BaseCategoryTemplate.
 */
using Xamarin.Forms;

namespace TaltaVex.Device.Selectors
{
    public class RootCategoryListViewSelector : DataTemplateSelector
    {
        private DataTemplate _baseCategoryTemplate;

        public DataTemplate BaseCategoryTemplate
        {
            set { _baseCategoryTemplate = value; }
        }

        public RootCategoryListViewSelector()
        {

        }

        /// <summary>Every root category has the base row.</summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Null if BaseCategoryTemplate was never set.
            return _baseCategoryTemplate;
        }
    }
}
