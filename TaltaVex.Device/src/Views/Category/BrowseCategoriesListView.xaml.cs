/*
 * Shows the subcategories of one category id. The constructor creates the view model, hooks the
 * error and item-tap handlers, then starts a load that is not awaited. The load cancels any
 * earlier request, runs GetCategories on a worker task and races it against a timeout. The sorter
 * is shown only when the loaded root has subcategories, and a failure shows the no-network alert.
 * Tapping a CategoryItem navigates one level deeper.
 */
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Common;
using TaltaVex.Device.Core.Logging;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Extensions;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using Autofac;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading;

namespace TaltaVex.Device.Views.Category
{
	public partial class BrowseCategoriesListView : BrowseCategoriesListViewXaml
	{
		private int _categoryId;

		public BrowseCategoriesListView(int categoryId)
		{
			InitializeComponent();
			_viewModel = new BrowseCategoriesListViewModel();
			_categoryId = categoryId;
			Initialize();
			LoadCategories();
		}

		private void Initialize()
		{
			ErrorInitializing += OnErrorInitializing;
			ItemsListView.ItemTapped += OnItemTapped;
		}

		private async void LoadCategories()
		{
			try
			{
				CancellationToken ct = CancelPreviousRequest();
				// The token only stops the task from starting if it is already cancelled; it does
				// not interrupt GetCategories once it runs.
				var task = Task.Run(async () => await _viewModel.GetCategories(_categoryId), ct);
				// The load races Constants.TimeOutMilliseconds. If the delay wins or the load fails,
				// the no-connection alert is shown and the load is not awaited any further.
				var completedTask = await Task.WhenAny(task, Task.Delay(Constants.TimeOutMilliseconds));
				// A faulted or cancelled load fails this check just like a timeout.
				if (completedTask == task && task.Status == TaskStatus.RanToCompletion)
				{
					sorter.IsVisible = !_viewModel.CurrentRoot.Categories.IsNullOrEmpty();
				}
				else
				{
					OnErrorInitializing(this, new ErrorInitializingArgs() { CurrentCategoryPath = _viewModel.CurrentRoot });
				}
			}
			catch (NullReferenceException)
			{
				// Keep the app from crashing.
			}
			catch (Exception e)
			{
				// Every other exception is logged and not rethrown.
				AppContainer.Container.Resolve<ILogger>().LogException(e);
			}
			finally
			{
				// Runs after success, timeout or error alike, so it may show the state from before
				// the load finished.
				ShowProductsOrCategories(_viewModel.CurrentProductState);
			}
		}

		protected override void TrackPage(Dictionary<string, string> metadata)
		{
			// The metadata argument is ignored; only the current root's name is tracked, which is
			// null while no root is loaded.
			base.TrackPage(new Dictionary<string, string> { { "Category", _viewModel.CurrentRoot?.Name } });
		}

		public void OnItemTapped(object sender, ItemTappedEventArgs e)
		{
			// Null items and items that are not CategoryItem are ignored.
			if (e.Item == null)
			{
				return;
			}

			var item = e.Item as CategoryItem;

			if (item != null)
			{
				NavigateToNextCategoryNode(item);
			}

		}

		protected override void OnErrorInitializing(object sender, ErrorInitializingArgs args)
		{
			DisplayAlert(LocalizationResources.NoNetworkTitle, LocalizationResources.NoNetworkMessage, LocalizationResources.OK);
		}
	}
}
