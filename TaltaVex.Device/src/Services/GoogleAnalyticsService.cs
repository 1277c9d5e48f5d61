// Stand-in for the Google Analytics tracker (an outside service): it records what it is sent.
using System.Collections.Generic;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Core.Services.GoogleAnalytics;

namespace TaltaVex.Device.Services
{
    /// <summary>
    /// Each tracking method formats its arguments into one line of text and passes it to Record.
    /// Record appends the line to Sent and writes it to the trace under the category "Analytics".
    /// </summary>
    public class GoogleAnalyticsService : IGoogleAnalyticsService
    {
        /// <summary>Every hit sent, oldest first, as "kind: values".</summary>
        public List<string> Sent { get; } = new List<string>();

        private void Record(string hit)
        {
            // Adds to the list go under a lock on it, so hits from several threads don't
            // interleave inside List. The trace write stays outside the lock.
            lock (Sent)
            {
                Sent.Add(hit);
            }
            System.Diagnostics.Trace.WriteLine(hit, "Analytics");
        }

        public void TrackPage(string pageNameToTrack) => Record("page: " + pageNameToTrack);

        /// <summary>
        /// Null label or value print as empty, so TrackEvent(GAEventCategory.Product, "Buy")
        /// records "event: Product/Buy//".
        /// </summary>
        public void TrackEvent(GAEventCategory eventCategory, string eventToTrack, string label = null, long? value = null)
            => Record($"event: {eventCategory}/{eventToTrack}/{label}/{value}");

        public void TrackException(string exceptionMessageToTrack, bool isFatalException)
            => Record($"exception: {exceptionMessageToTrack}/{isFatalException}");

        public void Timing(string category, long value, string name = null, string label = null)
            => Record($"timing: {category}/{value}/{name}/{label}");
    }
}
