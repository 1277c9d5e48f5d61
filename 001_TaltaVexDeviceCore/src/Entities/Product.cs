namespace TaltaVex.Device.Entities
{
    /// <summary>
    /// An article, as search and the product page show it.
    /// </summary>
    public class Product
    {
        /// <summary>Whether the article is on a wish list; set on the device, not by the server.</summary>
        public bool IsInWishlist { get; set; }
    }
}
