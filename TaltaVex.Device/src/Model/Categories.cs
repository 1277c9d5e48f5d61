using TaltaVex.Device.Core.Repositories;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TaltaVex.Device.Entities;

namespace TaltaVex.Device.Model
{
    /// <summary>
    /// Wraps the cached category repository behind ICategories.
    /// </summary>
    public class Categories : ICategories
    {
        private readonly CachedCategoryRepository _cachedCategoryRepository;

        public Categories(CachedCategoryRepository cachedCategoryRepository)
        {
            _cachedCategoryRepository = cachedCategoryRepository;
        }

        private List<CategoryItem> _categories;

        List<CategoryItem> ICategories.Categories => _categories;

        public int CurrentCategoryIndex { get; set; }

        public async Task ReloadAsync()
        {
            _categories = await _cachedCategoryRepository.GetAll();
        }

        public CategoryItem GetById(int id)
        {
            return _categories?.FirstOrDefault(c => c.CategoryId == id);
        }

        /// <summary>
        /// The categories right below the one with the id, in their order.
        /// </summary>
        public IEnumerable<CategoryItem> GetAllWithParentId(int id)
        {
            return (_categories ?? new List<CategoryItem>()).Where(c => c.ParentId == id).OrderBy(c => c.CategoryNo);
        }

        /// <summary>
        /// Clears the cached categories, so the next load reads them from the server.
        /// </summary>
        public void Invalidate()
        {
            _categories = null;
            _cachedCategoryRepository.Invalidate();
        }
    }
}
