/*
 * Reads four configuration strings once, in the static constructor, from the platform's
 * IKeyServices implementation through the Xamarin.Forms DependencyService, so that implementation
 * must be registered before Keys is first touched.
 */
using Xamarin.Forms;

namespace TaltaVex.Device.Core
{
    public class Keys
    {
        public static readonly string InsightsApiKey;
        public static readonly string BaseApiUrl;
        public static readonly string GoogleAnalyticsTrackingId;
        public static readonly string GoogleAnalyticsCusTerAppId;

        static Keys ()
		{
			InsightsApiKey = DependencyService.Get<IKeyServices>().InsightsApiKey;
			BaseApiUrl = DependencyService.Get<IKeyServices>().BaseApiUrl;
			GoogleAnalyticsTrackingId = DependencyService.Get<IKeyServices>().GoogleAnalyticsTrackingId;
			GoogleAnalyticsCusTerAppId = DependencyService.Get<IKeyServices>().GoogleAnalyticsCusTerAppId;
		}
	}
}
