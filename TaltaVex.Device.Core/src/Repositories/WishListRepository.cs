/*
 * Keeps named wish lists of articles on the device and shares shopping lists through the server.
 * All named lists live together as one dictionary under a single storage key: each local method
 * loads the whole dictionary through LoadAll, changes it in memory and, when something changed,
 * writes all of it back with SetAsync. The server methods use only the REST client and never touch
 * storage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TaltaVex.Device.Core.Constants;
using TaltaVex.Device.Core.Model;
using TaltaVex.Device.Core.Networking;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Entities;

namespace TaltaVex.Device.Core.Repositories
{
    public class WishListRepository : IWishListRepository
    {
        readonly IStorage _storage;
        readonly IRestClient _restClient;

        public WishListRepository(Storage<StorageItem> storage, IRestClient restClient)
        {
            _storage = storage;
            _restClient = restClient;
        }

        /// <summary>
        /// Replaces the item with the same article in the list, or adds it at the end; a null item
        /// keeps the name as an empty list.
        /// </summary>
        public async Task AddOrUpdateWishList(WishListItem item, string name)
        {
            var lists = await LoadAll();
            // A missing name gets a new empty list in the dictionary, so even a null item saves
            // the name; adding an item to an unknown name "gifts" stores "gifts" holding that one
            // item.
            if (!lists.TryGetValue(name, out var items))
                lists[name] = items = new List<WishListItem>();

            if (item != null)
            {
                // Items match by ArtId: a match is replaced in place, keeping the list order, and
                // otherwise the item goes to the end.
                var index = items.FindIndex(i => i.ArtId == item.ArtId);
                if (index < 0)
                    items.Add(item);
                else
                    items[index] = item;
            }
            await _storage.SetAsync(WishlistStorageKeys.WishLists, lists);
        }

        public async Task DeleteFromWishList(WishListItem item, string name)
        {
            var lists = await LoadAll();
            // Storage is written only when the name exists and at least one item was removed;
            // every item with that ArtId goes.
            if (lists.TryGetValue(name, out var items) && items.RemoveAll(i => i.ArtId == item.ArtId) > 0)
                await _storage.SetAsync(WishlistStorageKeys.WishLists, lists);
        }

        public async Task<bool> CheckIfWishListExist(string name)
        {
            return (await LoadAll()).ContainsKey(name);
        }

        public async Task DeleteWishList(string name)
        {
            var lists = await LoadAll();
            if (lists.Remove(name))
                await _storage.SetAsync(WishlistStorageKeys.WishLists, lists);
        }

        /// <summary>
        /// The items of the list, or null when no list has the name.
        /// </summary>
        public async Task<IList<WishListItem>> GetWishListAsync(string name)
        {
            return (await LoadAll()).TryGetValue(name, out var items) ? items : null;
        }

        /// <summary>
        /// The lists in the order of their names.
        /// </summary>
        public async Task Save(IList<WishListItem> items, string name)
        {
            var lists = await LoadAll();
            // ToList stores a copy of the caller's list, and a null list saves the name as an
            // empty list, replacing any list already under that name.
            lists[name] = items?.ToList() ?? new List<WishListItem>();
            await _storage.SetAsync(WishlistStorageKeys.WishLists, lists);
        }

        public async Task<Dictionary<string, IList<WishListItem>>> GetAllWishListsAsync()
        {
            // Names are sorted with the current culture's comparison, then each list goes into a
            // new dictionary typed with IList values.
            return (await LoadAll()).OrderBy(l => l.Key, StringComparer.CurrentCulture).ToDictionary(l => l.Key, l => (IList<WishListItem>)l.Value);
        }

        /// <summary>
        /// Keeps the articles on the server and returns the id that fetches them back.
        /// </summary>
        public Task<string> CreateShoppingListAtServer(List<ShoppingListItem> products)
        {
            return _restClient.PostAsync<string>("shoppinglists", products);
        }

        public Task<ShareShoppingList> GetFromServer(string id)
        {
            // Escaping the id keeps it within one path segment of the request.
            return _restClient.GetAsync<ShareShoppingList>("shoppinglists/" + Uri.EscapeDataString(id));
        }

        public Task Delete()
        {
            // Removing the single key drops every named list at once.
            return _storage.RemoveAsync(WishlistStorageKeys.WishLists);
        }

        private async Task<Dictionary<string, List<WishListItem>>> LoadAll()
        {
            // A missing value loads as an empty dictionary, so first use needs no setup; changes
            // to it last only when a caller writes it back.
            return await _storage.GetAsync<Dictionary<string, List<WishListItem>>>(WishlistStorageKeys.WishLists) ?? new Dictionary<string, List<WishListItem>>();
        }
    }
}
