/*
 * Builds the category list when a view model is assigned: it reloads the categories from the
 * container, adds a row for each top category that carries a Category search with that category's
 * id, and wires each row's tap to the view model's search command.
 */
using Autofac;
using TaltaVex.Device.Common;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
    /// <summary>
    /// The search page's top categories, shown while nothing is searched: a tap searches the
    /// products of that category.
    /// </summary>
    public class CategoryFilterView : ContentView
    {
        public SearchViewModel ViewModel
        {
            // There is no getter; each assignment starts a new load and builds the list anew.
            set { Load(value); }
        }

        /// <summary>
        /// async void: the assignment returns before the list appears, and Content changes only
        /// after ReloadAsync completes.
        /// </summary>
        private async void Load(SearchViewModel viewModel)
        {
            var categories = AppContainer.Container.Resolve<ICategories>();
            await categories.ReloadAsync();
            var layout = new StackLayout();
            foreach (var category in categories.GetAllWithParentId(UISettings.RootCategoryId))
            {
                var item = new CategoryItem
                {
                    TitleText = category.Name,
                    CommandParameter = new SearchParameters { Value = category.CategoryId.ToString(), Type = SearchType.Category }
                };
                item.CreateTapGestureRecognizers = (view, parameter) =>
                    view.GestureRecognizers.Add(new TapGestureRecognizer { Command = viewModel.LoadSearchResults, CommandParameter = parameter });
                layout.Children.Add(item);
            }
            Content = layout;
        }
    }
}
