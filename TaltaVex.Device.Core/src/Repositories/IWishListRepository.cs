using TaltaVex.Device.Core.Model;
using TaltaVex.Device.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TaltaVex.Device.Core.Repositories
{
    /// <summary>
    /// Repository for working with wishlists and shelves online and offline
    /// </summary>
    public interface IWishListRepository
    {
        /// <summary>
        /// Adds or updates items in the a wishlist.
        /// </summary>
        /// <param name="item">Product</param>
        /// <param name="name"> Name of list</param>
        /// <returns>A awaitable<see cref="Task"/>.</returns>
        Task AddOrUpdateWishList(WishListItem item, string name);

        /// <summary>
        /// Delete an item in the specific wishlist
        /// </summary>
        /// <param name="item">Product</param>
        /// <param name="name">Name of list</param>
        /// <returns>A awaitable<see cref="Task"/>.</returns>
        Task DeleteFromWishList(WishListItem item, string name);
        
        /// <summary>
        /// Checks the database to see if a named wishlist exists
        /// </summary>
        /// <param name="name">Name of list</param>
        /// <returns>A task containing a bool</returns>
        Task<bool> CheckIfWishListExist(string name);

        /// <summary>
        /// Delete specific wish list
        /// </summary>
        /// <param name="name">Name of list</param>
        /// <returns>A awaitable<see cref="Task"/>.</returns>
        Task DeleteWishList(string name);

        /// <summary>
        /// Get a named wishlist contents from database
        /// </summary>
        /// <param name="name">Name of list</param>
        /// <returns>A Task with a list of items</returns>
        Task<IList<WishListItem>> GetWishListAsync(string name);

        /// <summary>
        /// Keeps the named list with these items in their order; null leaves it empty.
        /// </summary>
        Task Save(IList<WishListItem> items, string name);

        /// <summary>
        ///  Get all wishlists from the database, items sorted by name
        /// </summary>
        /// <returns>A Task with a Dictionary</returns>
        Task<Dictionary<string, IList<WishListItem>>> GetAllWishListsAsync();

        /// <summary>
        /// Create a shopping list at the server.
        /// </summary>
        /// <param name="products">List of products to add to the shopping list.</param>
        /// <returns></returns>
        Task<string> CreateShoppingListAtServer(List<ShoppingListItem> products);

        /// <summary>
        /// Fetch a shoppinglist from the server
        /// </summary>
        /// <param name="id">Id ("hash") for the shopping list</param>
        /// <returns>A Task with a Shoppinglist</returns>
        Task<ShareShoppingList> GetFromServer(string id);

        /// <summary>
        /// Truncate all offline data
        /// </summary>
        /// <returns>void</returns>
        Task Delete();
    }
}
