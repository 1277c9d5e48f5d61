namespace TaltaVex.Device.Core.Services
{
    /// <summary>
    /// The platform's barcode scanner; a scanned code is sent with MessageResources.ScanCompleted.
    /// </summary>
    public interface IQRCodeScanner
    {
        bool UseFrontCamera { get; set; }

        void Cancel();
    }
}
