/*
 * Backs the offline page; the code that opens the page supplies its try-again command.
 */
namespace TaltaVex.Device.ViewModel
{
    public class OfflineViewModel : BaseViewModel
    {
        #region Constructors

        public OfflineViewModel()
        {
        }

        #endregion

        public System.Windows.Input.ICommand TryAgainAsyncCommand { get; set; }
    }
}
