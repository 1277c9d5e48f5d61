using System;
using System.Windows.Input;
using TaltaVex.Device.Views;
using Xamarin.Forms;

namespace TaltaVex.Device.ViewModel
{
	/// <summary>
	/// Backs the screen shown when no store is set.
	/// </summary>
	public class StoreEmptyStateViewModel : BaseViewModel
	{
		private async void LoadStoresCommandExecuted()
		{
			await Navigation.PushAsync(new StoreChooserView());
		}

		public ICommand OpenStores { get; private set; }

		/// <summary>Whether the page shows that no store is chosen, rather than a failure.</summary>
		public bool IsNotOfflineOrError => !IsOffline && !IsError;

		public StoreEmptyStateViewModel()
		{
		      // Each tap opens a fresh chooser; the parameter is ignored.
		      OpenStores = new Command(_ => LoadStoresCommandExecuted());
		}
	}
}
