using System.Collections.Generic;
using System.Threading.Tasks;

namespace TaltaVex.Device.Core.Logging
{
    /// <summary>
    /// Logger interface with methods for logging and tracking.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Initalize the logger.
        /// </summary>
        /// <returns>A <see cref="Task"/>.</returns>
        Task Initialize();

        /// <summary>
        /// Log exceptions.
        /// </summary>
        /// <param name="ex">Exceptions thrown.</param>
        void LogException(System.Exception ex);

        /// <summary>
        /// Logs all exceptions except transient and lost internet connection. 
        /// Logs as "Warning" at external log service
        /// </summary>
        void LogExceptionWarning(System.Exception ex);

        /// <summary>
        /// Logs all exceptions except transient and lost internet connection. 
        /// Logs as "Warning" at external log service
        /// </summary>
        void LogExceptionWarning(System.Exception ex, Dictionary<string, string> metadata);
            
        /// <summary>
        /// Track an event/identifier.
        /// </summary>
        /// <param name="identifier">Identifier to track.</param>
        /// <param name="details">Optional details.</param>
        /// <returns>A <see cref="Task"/>.</returns>
        Task TrackAsync(string identifier, Dictionary<string, string> details = null);
    }
}
