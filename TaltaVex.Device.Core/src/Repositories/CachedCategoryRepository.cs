/*
 * Keeps the category list in memory and in a cache provider under one key, tagged with the UI
 * language it was fetched for. The constructor loads any stored copy. GetAll reuses it while the
 * current two-letter language matches, and otherwise fetches from the category repository and
 * writes the new copy back. Invalidate clears both the memory copy and the stored one.
 */
using TaltaVex.Device.Core.Caching;
using TaltaVex.Device.Core.Model;
using Xamarin.Forms;
using TaltaVex.Device.Entities;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace TaltaVex.Device.Core.Repositories
{
    public class CachedCategoryRepository
    {
        private readonly ICategoryRepository _categoryRepository;

        /// <summary>
        /// This key must stay distinct from the sales-channel cache key, or one cache would
        /// overwrite the other.
        /// </summary>
        private const string CATEGORIES_KEY = "categoriesCache";



        private readonly Device.IDevice _device;

        private readonly ICacheProvider _cacheService;

        /// <summary>
        /// Null means nothing is cached; the constructor, GetAll and Invalidate set it.
        /// </summary>
        private CategoryCacheItem _categoryCacheItem;

        public CachedCategoryRepository(ICategoryRepository categoryRepository, ICacheProvider cacheProvider, Device.IDevice device)
        {
            _categoryRepository = categoryRepository;
            _cacheService = cacheProvider;
            _device = device;
            _categoryCacheItem = _cacheService.GetCachedObjectForKey<CategoryCacheItem>(CATEGORIES_KEY);
        }

        public void Invalidate()
        {
            _categoryCacheItem = null;
            // Writes the cleared state to the provider as well, not only to memory.
            StoreCacheObject();
        }

        /// <summary>
        /// The categories from the cache, fetched again when the cache is empty or holds another
        /// language.
        /// </summary>
        public async Task<List<CategoryItem>> GetAll()
        {
            // A German UI gives "de", for example; switching the UI to English makes the next call
            // fetch again.
            var languageId = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            if (_categoryCacheItem == null || _categoryCacheItem.LanguageId != languageId)
            {
                var categories = await _categoryRepository.GetByLanguageIdAsync(languageId);
                _categoryCacheItem = new CategoryCacheItem { LanguageId = languageId, Categories = categories.ToList() };
                StoreCacheObject();
            }
            // Returns the cached list itself, so changes a caller makes to it show in later calls.
            return _categoryCacheItem.Categories;
        }

        private void StoreCacheObject()
        {
            _cacheService.StoreObject(CATEGORIES_KEY, _categoryCacheItem);
        }
    }
}
