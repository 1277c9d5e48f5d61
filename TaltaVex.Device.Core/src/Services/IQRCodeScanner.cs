namespace TaltaVex.Device.Core.Services
{
    /// <summary>
    /// The platform's barcode scanner; a scanned code is sent with MessageResources.ScanCompleted.
    /// </summary>
    public interface IQRCodeScanner
    {
        bool UseFrontCamera { get; set; }

        /// <summary>The code last read, or set to be looked up.</summary>
        string BarcodeText { get; set; }

        /// <summary>Raised when the camera has read a code.</summary>
        event System.Action OnQRCodeReceived;

        void Cancel();

        /// <summary>Reads a code with the camera; null when the user cancels.</summary>
        System.Threading.Tasks.Task<string> ScanAsync();
    }
}
