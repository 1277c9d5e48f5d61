// Stand-in for Xamarin Insights (the service and its package are discontinued): reports and
// tracked events are written to the trace log.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Xamarin
{
    public static class Insights
    {
        public enum Severity
        {
            Warning,
            Error,
            Critical
        }

        /// <summary>
        /// The key is ignored and nothing starts in this stub, unlike Xamarin Insights, whose
        /// Initialize began reporting under that key.
        /// </summary>
        public static void Initialize(string apiKey)
        {
        }

        public static void Report(Exception exception, Severity severity)
        {
            Report(exception, null, severity);
        }

        public static void Report(Exception exception, IDictionary<string, string> extraData, Severity severity)
        {
            var extra = extraData == null ? string.Empty : " " + string.Join(", ", extraData.Select(kv => kv.Key + "=" + kv.Value));
            Trace.WriteLine(severity + ": " + exception + extra, "Insights");
        }

        public static void Track(string identifier, IDictionary<string, string> table = null)
        {
            var extra = table == null ? string.Empty : " " + string.Join(", ", table.Select(kv => kv.Key + "=" + kv.Value));
            Trace.WriteLine(identifier + extra, "Insights");
        }
    }
}
