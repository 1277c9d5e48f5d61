namespace TaltaVex.Device.Core.Logging
{
    /// <summary>
    /// Writes a line to the app's trace log.
    /// </summary>
    public static class Insight
    {
        public static void Info(string message)
        {
            System.Diagnostics.Trace.WriteLine(message, "Info");
        }
    }
}
