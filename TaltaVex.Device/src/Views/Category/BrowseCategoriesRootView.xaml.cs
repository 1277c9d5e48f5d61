/*
 * Root category page: loads the categories under UISettings.RootCategoryId with the same cancel
 * and timeout race as the list page. Products or categories are shown only when the loaded root
 * has subcategories; a timeout or failed load shows the no-network alert. Selecting a row
 * navigates to that category.
 */
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Common;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Extensions;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading;

namespace TaltaVex.Device.Views.Category
{
	public partial class BrowseCategoriesRootView : BrowseCategoriesRootViewXaml
	{
		public BrowseCategoriesRootView()
		{
			InitializeComponent();
			_viewModel = new BrowseCategoriesRootViewModel();
			Initialize();
			LoadCategories();
		}

		private void Initialize()
		{
			ErrorInitializing += OnErrorInitializing;
			rootList.ItemSelected += OnItemSelected;
		}

		private async void LoadCategories()
		{
			// Stays false after a timeout, a failed load or an empty root, so finally then shows
			// nothing.
			var hasCategories = false;
			// There is no catch here; finally still runs before an exception leaves the method.
			try
			{
				CancellationToken ct = CancelPreviousRequest();
				var task = Task.Run(async () => await _viewModel.GetCategories(UISettings.RootCategoryId), ct);
				var completedTask = await Task.WhenAny(task, Task.Delay(Constants.TimeOutMilliseconds));
				// A timeout or a failed load shows the no-connection alert instead of touching the list.
				if (completedTask == task && task.Status == TaskStatus.RanToCompletion)
				{
					hasCategories = !_viewModel.CurrentRoot.Categories.IsNullOrEmpty();
				}
				else
				{
					OnErrorInitializing(this, new ErrorInitializingArgs() { CurrentCategoryPath = _viewModel.CurrentRoot });
				}
			}
			finally
			{
				if (hasCategories)
					ShowProductsOrCategories(_viewModel.CurrentProductState);
			}
		}

		public void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			if (e.SelectedItem != null)
			{
				var node = e.SelectedItem as CategoryItem;
				NavigateToNextCategoryNode(node);
				// Clearing the selection lets the same category be chosen again.
				rootList.SelectedItem = null;
			}
		}

		protected override void OnErrorInitializing(object sender, ErrorInitializingArgs args)
		{
			// Only the alert is shown; the load is not retried.
			DisplayAlert(LocalizationResources.NoNetworkTitle, LocalizationResources.NoNetworkMessage, LocalizationResources.OK);
		}
	}
}
