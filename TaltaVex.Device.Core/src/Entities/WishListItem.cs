using System.Collections.Generic;

namespace TaltaVex.Device.Entities
{
    /// <summary>
    /// An article on a wish list kept on the device.
    /// </summary>
    public class WishListItem
    {
        public long ArtId { get; set; }

        public string Name { get; set; }

        public double Price { get; set; }

        public int Quantity { get; set; }

        /// <summary>The place in the list when it is sorted by hand.</summary>
        public int Position { get; set; }

        public bool Picked { get; set; }
    }

    /// <summary>
    /// An article and its quantity, as a shared list is sent to the server.
    /// </summary>
    public class ShoppingListItem
    {
        public long ArticleId { get; set; }

        public int Quantity { get; set; }
    }

    /// <summary>
    /// A list shared through the server; the receiver gives it a name.
    /// </summary>
    public class ShareShoppingList
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public List<long> ProductIds { get; set; }
    }
}
