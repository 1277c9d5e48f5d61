namespace TaltaVex.Device.Core.Services.GoogleAnalytics
{
    /// <summary>
    /// Categories for tracked events.
    /// </summary>
    public enum GAEventCategory
    {
        /// <summary>
        /// Explicit values keep each category's number fixed if members are reordered.
        /// </summary>
        Product = 0,
        Wishlist = 1,
        Store = 2,
        Category = 3,
        LoyaltyMember = 4,
        About = 5,
        Language = 6,
    }
}
