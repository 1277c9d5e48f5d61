using TaltaVex.Device.Entities;

namespace TaltaVex.Device.Extensions
{
    public static class ProductExtensions
    {
        /// <summary>The product as a new row of a wish list: one of it, at its price.</summary>
        public static WishListItem ToWishListItem(this Product product)
        {
            return new WishListItem { ArtId = product.ArticleId, Name = product.Name, Price = product.Price, Quantity = 1 };
        }
    }
}
