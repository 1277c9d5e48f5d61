namespace TaltaVex.Device.ViewModel
{
    /// <summary>
    /// View model for the offline screen, with no state beyond the base class.
    /// </summary>
    public class OfflineViewModel : BaseViewModel
    {
        #region Constructors

        public OfflineViewModel()
        {
        }

        #endregion
    }
}
