using TaltaVex.Device.Common;
using TaltaVex.Device.Model;
using TaltaVex.Device.Services.Interface;
using TaltaVex.Device.Utilities;
using TaltaVex.Device.Utilities.Enums;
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
			// The view model must exist before this call, because the incoming id is mapped
			// against its Category before anything is loaded.
			_categoryId = CategoryIdUtil.ConvertCategoryId(categoryId, _viewModel.Category);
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
				// Each load cancels any earlier pending request and starts with a fresh token.
				CancellationToken ct = CancelPreviousRequest();
				var task = Task.Run(async () => await _viewModel.GetCategories(_categoryId), ct);
				// The load races Constants.TimeOutMilliseconds. If the delay wins, the
				// no-connection alert is shown and the load is not awaited any further.
				var completedTask = await Task.WhenAny(task, Task.Delay(Constants.TimeOutMilliseconds));
				if (completedTask == task)
				{
					// The sorter is shown only when the loaded root has child categories.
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
				App.Container.Resolve<IBugsnagClient>().Notify(e);
			}
			finally
			{
				// This runs after success, a timeout or a caught exception, so list visibility
				// always follows CurrentProductState.
				Hidelistview(_viewModel.CurrentProductState);
			}
		}

		protected override void TrackPage(Dictionary<string, string> metadata)
		{
			using (var tracker = _tracker.TrackTime(EventCategory.PageVisited, new DictionaryBuilder()
			.AddProductCategory(_viewModel.CurrentRoot).Build()))
			{

			}
		}

		public void OnItemTapped(object sender, ItemTappedEventArgs e)
		{
			if (e.Item == null)
			{
				return;
			}

			var item = e.Item as Entities.Category;

			if (item != null)
			{
				NavigateToNextCategoryNode(item);
			}

		}

		protected override void OnErrorInitializing(object sender, ErrorInitializingArgs args)
		{
			var displayAlert = new DisplayAlert(Navigation, UserOutputs.ErrorNoConnection);
			displayAlert.Show();
		}
	}
}
