using System;
using System.Threading;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;

namespace TaltaVex.Device.Views.Category
{
	/// <summary>
	/// What the category pages share: their view model, its load and the way down a level.
	/// </summary>
	public class BrowseCategoriesBasePage<TViewModel> : BaseContentPage<TViewModel> where TViewModel : BaseViewModel
	{
		/// <summary>
		/// The page's view model; setting it binds the page to it.
		/// </summary>
		protected TViewModel _viewModel
		{
			get { return ViewModel; }
			set { BindingContext = value; }
		}

		/// <summary>
		/// Told of the view model's failures to load.
		/// </summary>
		protected event EventHandler<ErrorInitializingArgs> ErrorInitializing
		{
			add { _viewModel.ErrorInitializing += value; }
			remove { _viewModel.ErrorInitializing -= value; }
		}

		/// <summary>
		/// Cancels the load that is running, and hands out the token of the next.
		/// </summary>
		protected CancellationToken CancelPreviousRequest()
		{
			_viewModel.CancelTasks();
			return _viewModel.CancellationToken;
		}

		/// <summary>
		/// Opens the category's page: the categories below it, or its products.
		/// </summary>
		protected void NavigateToNextCategoryNode(CategoryItem category)
		{
			Navigation.PushAsync(new BrowseCategoriesListView(category.CategoryId));
		}

		/// <summary>
		/// Shows the products instead of the categories, or the other way round.
		/// </summary>
		protected void ShowProductsOrCategories(bool showProducts)
		{
			if (FindByName("ItemsListView") is View categories)
				categories.IsVisible = !showProducts;
			if (FindByName("ProductsListView") is View products)
				products.IsVisible = showProducts;
		}
	}
}
