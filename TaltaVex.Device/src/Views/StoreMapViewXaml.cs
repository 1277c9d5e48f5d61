/*
 * Base class giving the map page typed access to its view model.
 */
using TaltaVex.Device.ViewModel;

namespace TaltaVex.Device.Views
{
    public class StoreMapViewXaml : BaseContentPage<StoreMapViewModel>
    {
        /// <summary>The page's view model.</summary>
        protected StoreMapViewModel viewModel => ViewModel;
    }
}
