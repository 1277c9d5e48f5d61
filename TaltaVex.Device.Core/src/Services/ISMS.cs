namespace TaltaVex.Device.Core.Services
{
    /// <summary>
    /// Interface for a SMS service class to open sms application.
    /// </summary>
    public interface ISMS
    {
        /// <summary>
        /// Open sms application with text.
        /// </summary>
        /// <param name="text">Text to open in sms-application.</param>
        void OpenSmsApp(string text);
    }
}
