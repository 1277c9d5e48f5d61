using System;
using System.Windows.Input;
using TaltaVex.Device.Navigation;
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
			var viewModel = IoC.Resolve<StoreChooserViewModel>();
			await App.Instance.Navigation.PushAsync(viewModel);
		}

		public ICommand OpenStores { get; private set; }

		public StoreEmptyStateViewModel()
		{
		      // Each tap resolves a fresh chooser and pushes it; the parameter is ignored.
		      OpenStores = new Command(_ => LoadStoresCommandExecuted());
		}
	}
}
