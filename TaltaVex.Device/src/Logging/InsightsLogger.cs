/*
 * Implements the app's logger interface on top of Xamarin Insights. Exceptions are reported as
 * errors, or as warnings with optional metadata, and events are tracked by an identifier.
 * Initialize and TrackAsync do their work synchronously and return an already completed task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TaltaVex.Device.Core;
using Xamarin;

namespace TaltaVex.Device.Logging
{
    public class InsightsLogger : Core.Logging.ILogger
    {
        public void LogException(Exception ex)
        {
            Insights.Report(ex, Insights.Severity.Error);
        }

        public void LogExceptionWarning(Exception ex)
        {
            Insights.Report(ex, Insights.Severity.Warning);
        }

        public void LogExceptionWarning(Exception ex, Dictionary<string, string> metadata)
        {
            Insights.Report(ex, metadata, Insights.Severity.Warning);
        }

        public Task Initialize()
        {
            Insights.Initialize(Keys.InsightsApiKey);
            return Task.CompletedTask;
        }

        public Task TrackAsync(string identifier, Dictionary<string, string> details = null)
        {
            Insights.Track(identifier, details);
            return Task.CompletedTask;
        }
    }
}
