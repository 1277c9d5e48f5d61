namespace TaltaVex.Device.ViewModel
{
    /// <summary>
    /// Backing model for the store tabs; it carries no state beyond BaseViewModel.
    /// </summary>
    public class StoreTabbedViewModel : BaseViewModel
    {
        public StoreTabbedViewModel()
        {
        }
    }
}
