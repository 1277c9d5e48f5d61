/*
 * Lists every store so the user can pick a favourite and, once an article id is set, shows that
 * article's stock in each store. OnInitializeAsync loads the stores off the UI thread, wraps each
 * in a StoreDetail, sorts them by name and, in stock mode, attaches stock from one batched call.
 * Picking a store passes it to the resolved SettingsViewModel and pops the page. In stock mode,
 * tapping a store pushes a page with its shelves and stock instead. ArticleId must be set before
 * initialization for the stock path to run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Entities.Store;
using TaltaVex.Device.Extensions;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace TaltaVex.Device.ViewModel
{
	public class StoreChooserViewModel:BaseViewModel
	{
		private readonly IStorage _storage;
		private readonly IProductRepository _productRepository;	
		private readonly IStores _stores;
		private ObservableCollection<StoreDetail> _storesList;
		private StoreDetail _selectedStore;
		private long _articleId;
		private bool _showDistance;
		Command _sortDistanceCommand;
		Command _sortAlphaCommand;

		public IDevice DeviceInfo { get; }

		public ObservableCollection<StoreDetail> Stores
		{
			get { return _storesList; }
			set
			{
				_storesList = value;
				OnPropertyChanged();
			}
		}

		public StoreDetail SelectedStore
		{
			get { return _selectedStore; }
			set
			{
				_selectedStore = value;
				OnPropertyChanged();
			}
		}

		public StoreChooserViewModel()
		{
            DeviceInfo = IoC.Resolve<IDevice>();
            _stores = IoC.Resolve<IStores>();
			_storage = IoC.Resolve<IStorage>();
			_productRepository = IoC.Resolve<IProductRepository>();
			Title = LocalizationResources.Stores;
			SetFavoriteStore = new Command(SetFavoriteStoreCommand);
			SetStoreDetailStock = new Command(SetStoreDetailStockCommand);
		}

		/// <summary>
		/// Setting any value, zero included, turns on stock mode for good, since nothing sets
		/// IsStockList back to false.
		/// </summary>
		public long ArticleId
		{
			set
			{
				_articleId = value;
				IsStockList = true;
			}
		}

		public bool IsStockList { get; private set; }

		public bool ShowDistance
		{
			get
			{
				return _showDistance;
			}
			set
			{
				_showDistance = value;
				// Only set this after the stores have loaded, because _storesList stays null until
				// OnInitializeAsync assigns Stores.
				foreach (var store in _storesList)
				{
					store.ShowDistance = value;
				}
			}
		}
		public string Title { get; }

		/// <summary>The stores come in one answer, so there is no page after.</summary>
		public bool HasMore => false;

		public ICommand PaginationCommand { get; }

		/// <summary>The stores, as the selector of a sales channel lists them.</summary>
		public List<SalesChannel> Source => _storesList?.Select(s => s.Store).ToList() ?? new List<SalesChannel>();

		public int SelectedChannelId { get; set; }

		/// <summary>The store with the selected channel id becomes the favourite.</summary>
		public void SelectChannel()
		{
			// First throws InvalidOperationException when no loaded store has SelectedChannelId as
			// its Id.
			SetFavoriteStore.Execute(_storesList.First(s => s.Id == SelectedChannelId));
		}

		/// <summary>
		/// Loads the stores by name, with their distances; for a product, with its stock in each.
		/// </summary>
		protected override async Task OnInitializeAsync()
		{
			var stores = await Task.Run(() => _stores.GetAllStores());
			// Distance shows only when it is positive, so a store reporting 0 starts with it
			// hidden.
			var details = stores.Select(s => new StoreDetail(s) { ShowDistance = s.Distance > 0 }).ToList();
			// A case-insensitive Swedish comparer places å, ä and ö after z, so "Örebro" sorts
			// after "Zeta".
			details.Sort((a, b) => System.StringComparer.Create(new System.Globalization.CultureInfo("sv-SE"), true).Compare(a.Name, b.Name));
			if (IsStockList)
			{
				// One request covers all store ids; a store with no matching entry keeps a null
				// Stock.
				var stock = await _productRepository.GetShelvesAndStock(_articleId, details.Select(s => s.Id).ToList());
				foreach (var store in details)
					store.Stock = stock.FirstOrDefault(s => s.SalesChannelId == store.Id)?.StockOnHandInfo;
			}
			// Assigning a new collection raises one change notification, not one per store.
			Stores = new ObservableCollection<StoreDetail>(details);
		}

		public ICommand SetFavoriteStore { get; private set; }
		public ICommand SetStoreDetailStock { get; private set; }

	    public Command SortDistanceCommand { get; }

        public Command SortAlphaCommand { get; }

        private async void SetFavoriteStoreCommand(object o)
        {
            SelectedStore = (StoreDetail)o;
            try
            {
                var settingsViewModel = IoC.Resolve<SettingsViewModel>();
                settingsViewModel.Store = SelectedStore;
                await Navigation.PopAsync();
            }
            catch (Exception e)
            {
                // Failures from resolving or navigating only reach debug output, and SelectedStore
                // stays set to the tapped store.
                Debug.WriteLine("SOMETHING WENT WRONG! \n" + e);
            }
        }

		private async void SetStoreDetailStockCommand(object o)
		{
			// Outside stock mode a tap does nothing.
			if (IsStockList)
			{
				var store = (StoreDetail)o;
				// The article id must fit in an int, or int.Parse throws OverflowException.
				var response = await _productRepository.GetShelvesAndStock(int.Parse(_articleId.ToString()), store.SalesUnitId);
				var detail = IoC.Resolve<StoreDetailStockViewModel>();
				detail.StockHouse = new StockHouse() { Shelves = response.ShelfInfo, Stock = response.StockOnHandInfo };
			    detail.Distance = store.DistanceString;
				detail.StoreName = store.SalesUnitName;
				await Navigation.PushAsync(detail);
			}
		}
	}
}
