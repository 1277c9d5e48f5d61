using TaltaVex.Device.Entities.Store;

namespace TaltaVex.Device.ViewModel
{
    /// <summary>
    /// The store panel on the home page: the nearest store, or the search for it.
    /// </summary>
    public class StoreViewModel : Core.Mvvm.NotifyPropertyChanged
    {
        public SalesChannel Store { get; set; }

        public bool ShowSearchingStore { get; set; }

        public bool ShowStore { get; set; }

        /// <summary>Shows the values set since the last call.</summary>
        public void Refresh()
        {
            OnPropertyChanged(nameof(Store));
            OnPropertyChanged(nameof(ShowSearchingStore));
            OnPropertyChanged(nameof(ShowStore));
        }
    }
}
