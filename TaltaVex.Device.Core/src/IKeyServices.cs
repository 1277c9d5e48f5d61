namespace TaltaVex.Device.Core
{
    /// <summary>
    /// The platform's keys and addresses, read once by <see cref="Keys"/> through DependencyService.
    /// </summary>
    public interface IKeyServices
    {
        string InsightsApiKey { get; }

        string BaseApiUrl { get; }

        string GoogleAnalyticsTrackingId { get; }

        string GoogleAnalyticsCusTerAppId { get; }
    }
}
