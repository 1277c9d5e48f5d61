using TaltaVex.Device.Core.Services.GoogleAnalytics;

namespace TaltaVex.Device.Core.Services
{
    /// <summary>
    /// GoogleAnalyticsService class to track activity.
    /// </summary>
    public interface IGoogleAnalyticsService
    {
        /// <summary>
        /// Method that tracks a page by name.
        /// </summary>
        /// <param name="pageNameToTrack">Specified name for the page to track.</param>
        void TrackPage(string pageNameToTrack);

        /// <summary>
        /// Method that tracks an event.
        /// </summary>
        /// <param name="eventCategory">Category of the event.</param>
        /// <param name="eventToTrack">The event to track.</param>
        /// <param name="label">Optional label.</param>
        /// <param name="value">Optional value.</param>
        void TrackEvent(GAEventCategory eventCategory, string eventToTrack, string label = null, long? value = null);
            
        /// <summary>
        /// Method that tracks exception.
        /// </summary>
        /// <param name="exceptionMessageToTrack">The exception message to track.</param>
        /// <param name="isFatalException">Was it a fatal exception.</param>
        void TrackException(string exceptionMessageToTrack, bool isFatalException);

        /// <summary>
        /// Tracks a timing measurement with value under the given category. Unlike TrackEvent, the
        /// category is a plain string, not a GAEventCategory. Name and label are optional and
        /// default to null.
        /// </summary>
        void Timing(string category, long value, string name = null, string label = null);
    }
}
