using System.Collections.ObjectModel;

namespace TaltaVex.Device.Model
{
    /// <summary>
    /// Categories and brands of a search's filter.
    /// </summary>
    public class FilterSelection
    {
        public FilterSelection(ObservableCollection<FilterSearchCategory> categories, ObservableCollection<FilterSearchBrand> brands)
        {
            Categories = categories;
            Brands = brands;
        }

        public ObservableCollection<FilterSearchCategory> Categories { get; }

        public ObservableCollection<FilterSearchBrand> Brands { get; }
    }

    /// <summary>
    /// The filter that the last search was narrowed by, for the filter panel to show as chosen.
    /// </summary>
    public static class GlobalStateHandler
    {
        public static FilterSelection State { get; set; }

        public static FilterSelection GetState()
        {
            return State;
        }
    }
}
