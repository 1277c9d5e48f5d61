/*
 * Renders products as a vertical stack: a header, then a horizontal ProductListItem and a
 * separator for each product, then a footer. Assigning the bindable ItemsSourceProperty rebuilds
 * the stack and rebuilds it again whenever that collection changes. The three notify methods raise
 * ItemSelected, ItemAppearing and AddToShoppingList on this control.
 */
using System;
using System.Collections.ObjectModel;
using TaltaVex.Device.Entities;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
	public partial class ProductListView : ContentView
	{
        /// <summary>The list's rows, in a header and a footer.</summary>
        private new StackLayout Content
        {
            // The cast relies on Content being a StackLayout, which the HeaderItem assigned in
            // ItemsSource must be.
            get { return (StackLayout)base.Content; }
            set { base.Content = value; }
        }

        /// <summary>
        /// A binding hands the products on to ItemsSource, and again each time they change.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(ObservableCollection<Product>), typeof(ProductListView), null,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var list = (ProductListView)bindable;
                // A null collection throws once ItemsSource enumerates it.
                var products = (ObservableCollection<Product>)newValue;
                list.ItemsSource = products;
                // Any add, remove or replace rebuilds every row, so changing one product in a list
                // of n recreates all n rows.
                products.CollectionChanged += (sender, e) => list.ItemsSource = products;
            });

        public ObservableCollection<Product> ItemsSource
		{
		    set
		    {
		        // Replacing Content with a new HeaderItem drops all earlier rows, so each rebuild
		        // starts from the header alone.
		        Content = new HeaderItem();
		        foreach (var item in value)
		        {
		            var p = new ProductListItem();
                    p.Bind(item);
                    p.UseHorizontalLayout();
		            Content.Children.Add(p);
                    // Each product adds two children, so three products give seven children: three
                    // rows, three separators, then the footer.
                    Content.Children.Add(new ContentSeparator());
		        }

                Content.Children.Add(new FooterItem());
		    }
		}

        public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;
        /// <summary>
        /// Raises only when a handler is attached, and the sender is this control, not the item
        /// view.
        /// </summary>
        public void NotifyItemSelected(object item)
        {
            if (ItemSelected != null)
                ItemSelected(this, new SelectedItemChangedEventArgs(item));
        }

        public event EventHandler<ItemVisibilityEventArgs> ItemAppearing;

        public void NotifyItemAppearing(object item)
        {
            if (ItemAppearing != null)
                ItemAppearing(this, new ItemVisibilityEventArgs(item));
        }

        public event EventHandler<ProductEventArgs> AddToShoppingList;

        public void NotifyAddToShoppingList(Product product)
        {
            if (AddToShoppingList != null)
                AddToShoppingList(this, new ProductEventArgs(product));
        }
	}
}
