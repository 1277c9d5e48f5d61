using TaltaVex.Device.Entities;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
    /// <summary>
    /// A product's row in a <see cref="ProductListView"/>: its name and price; a tap selects it,
    /// and its button adds it to a wish list.
    /// </summary>
    public class ProductListItem : StackLayout
    {
        public void Bind(Product product)
        {
            BindingContext = product;
            Children.Add(new Label { Text = product.Name });
            Children.Add(new Label { Text = product.Price.ToString("0.00") });
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => (Parent?.Parent as ProductListView)?.NotifyItemSelected(product)) });
            Children.Add(new Button { Text = AppResources.LocalizationResources.AddToWishList, Command = new Command(() => (Parent?.Parent as ProductListView)?.NotifyAddToShoppingList(product)) });
        }

        /// <summary>Lays the row out side by side.</summary>
        public void UseHorizontalLayout()
        {
            Orientation = StackOrientation.Horizontal;
        }
    }

    /// <summary>The top of a <see cref="ProductListView"/>, which holds its rows.</summary>
    public class HeaderItem : StackLayout
    {
    }

    /// <summary>The line between two rows.</summary>
    public class ContentSeparator : BoxView
    {
        public ContentSeparator()
        {
            HeightRequest = 1;
        }
    }

    /// <summary>The end of a <see cref="ProductListView"/>.</summary>
    public class FooterItem : StackLayout
    {
    }
}
