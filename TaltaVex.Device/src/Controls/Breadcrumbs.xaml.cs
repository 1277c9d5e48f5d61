/*
 * Shows up to three tappable crumbs for a category's place in the category tree. Setting
 * CategoryId runs UpdateCategories, which reloads the ICategories service resolved from the
 * Autofac container. It then walks up from the category through at most two parents and stores
 * each shown category's id in _crumbIds. Visibility is changed directly, while the label texts are
 * queued to the main thread. Tapping a crumb reads its stored id and pushes a
 * BrowseCategoriesListView for it.
 */
using Autofac;
using TaltaVex.Device.Common;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Model;
using TaltaVex.Device.Services.Tracking.Analytics;
using TaltaVex.Device.Views.Category;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Controls
{
    public partial class Breadcrumbs : ContentView
    {
        public Breadcrumbs()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each change of the value starts UpdateCategories with the new id; the lookups finish
        /// asynchronously, after the setter has returned.
        /// </summary>
        public static BindableProperty CategoryIdProperty = BindableProperty.Create("CategoryId", typeof(int), typeof(Breadcrumbs), 0, BindingMode.Default, null, (bindable, oldValue, newValue) =>
        {
            ((Breadcrumbs)bindable).UpdateCategories((int)newValue);
        });

        /// <summary>
        /// Write-only: the id can be set or bound, but it cannot be read back through this
        /// property.
        /// </summary>
        public int CategoryId { set { SetValue(CategoryIdProperty, value); } }

        /// <summary>The ids of the categories that the three crumbs show.</summary>
        private readonly int[] _crumbIds = new int[3];

        private async void UpdateCategories(int categoryId)
        {
            // Every crumb and arrow starts hidden and every text empty, so an id of 0 leaves the
            // control blank and a shorter path never shows crumbs from a longer one.
            Label0.IsVisible = false;
            Label1.IsVisible = false;
            Label2.IsVisible = false;
            Arrow1.IsVisible = false;
            Arrow2.IsVisible = false;
            String label0Text = String.Empty;
            String label1Text = String.Empty;
            String label2Text = String.Empty;

            if (categoryId != 0)
            {
                var categories = AppContainer.Container.Resolve<ICategories>();
                // The reload completes before any GetById call, so every lookup below reads the
                // refreshed data.
                await categories.ReloadAsync();
                Entities.CategoryItem category = categories.GetById(categoryId);
                // A ParentId of 0 marks a top-level category. Each level costs one more
                // lookup, up to three.
                if (category.ParentId != UISettings.RootCategoryId)
                {
                    // Example: category 12, whose parent 5 has the root id as its own parent,
                    // gives Label1 the name of 5 and Label2 the name of 12, sets _crumbIds[1] = 5
                    // and _crumbIds[2] = 12, and leaves Label0 hidden.
                    Entities.CategoryItem superCategory = categories.GetById(category.ParentId);
                    if (superCategory.ParentId != UISettings.RootCategoryId)
                    {
                        // A third crumb appears only when the parent also has a parent; that
                        // grandparent's name and id fill the first slot.
                        label0Text = categories.GetById(superCategory.ParentId).Name;
                        _crumbIds[0] = superCategory.ParentId;
                        Label0.IsVisible = true;
                        Arrow1.IsVisible = true;
                    }
                    label1Text = superCategory.Name;
                    _crumbIds[1] = superCategory.CategoryId;
                    Label1.IsVisible = true;
                    label2Text = category.Name;
                    _crumbIds[2] = categoryId;
                    Label2.IsVisible = true;
                    Arrow2.IsVisible = true;
                }
                else
                {
                    // A top-level category fills only the middle crumb, shown together with
                    // Arrow1.
                    label1Text = category.Name;
                    _crumbIds[1] = categoryId;
                    Label1.IsVisible = true;
                    Arrow1.IsVisible = true;
                }
            }

            // The texts are applied when the main thread runs this queued action, which is after
            // the visibility changes above.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                
                Label0.Text = label0Text;
                Label1.Text = label1Text;
                Label2.Text = label2Text;
            });
           
        }

        

        /// <summary>
        /// Each crumb lists its category.
        /// </summary>
        public void Label0Tapped(object sender, EventArgs e)
        {
            OpenCategory(_crumbIds[0], Label0.Text);
        }

        public void Label1Tapped(object sender, EventArgs e)
        {
            OpenCategory(_crumbIds[1], Label1.Text);
        }

        public void Label2Tapped(object sender, EventArgs e)
        {
            OpenCategory(_crumbIds[2], Label2.Text);
        }

        /// <summary>
        /// Opens the category's page.
        /// </summary>
        public void OpenCategory(int id, String categoryName)
        {
            // Every crumb tap logs the same action name and then pushes the category list for the
            // id onto this view's Navigation stack.
            AnalyticsService.Current.TrackPageAction("BreadcrumbTapped");
            Navigation.PushAsync(new BrowseCategoriesListView(id));
        }
    }
}
