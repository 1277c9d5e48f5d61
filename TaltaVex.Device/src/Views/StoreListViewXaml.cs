using TaltaVex.Device.ViewModel;

namespace TaltaVex.Device.Views
{
    /// <summary>
    /// Non-generic base that fixes the view model type for the partial page class.
    /// </summary>
    public class StoreListViewXaml : BaseContentPage<StoreListViewModel>
    {
        /// <summary>The page's view model; setting it binds the page to it.</summary>
        protected StoreListViewModel viewModel
        {
            get { return ViewModel; }
            set { BindingContext = value; }
        }
    }
}
