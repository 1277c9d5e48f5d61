namespace TaltaVex.Device.Common
{
    public static class Constants
    {
        /// <summary>How long a page waits for its data before it tells that the network is missing.</summary>
        public const int TimeOutMilliseconds = 15000;
    }

    public static class UISettings
    {
        /// <summary>The id under which the top categories stand.</summary>
        public const int RootCategoryId = 0;
    }
}
