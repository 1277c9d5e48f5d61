using Autofac;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Core.Services.GoogleAnalytics;

namespace TaltaVex.Device.Services.Tracking.Analytics
{
    /// <summary>
    /// Tracks what the user does on a page, through the app's analytics service.
    /// </summary>
    public class AnalyticsService
    {
        public static AnalyticsService Current { get; } = new AnalyticsService();

        public void TrackPageAction(string action)
        {
            AppContainer.Container.Resolve<IGoogleAnalyticsService>().TrackEvent(GAEventCategory.Product, action);
        }
    }
}
