using TaltaVex.Device.Core.Repositories;
using System.Runtime.CompilerServices;
using TaltaVex.Device.Entities;

namespace TaltaVex.Device.Model
{
    /// <summary>
    /// Wraps the cached category repository behind ICategories.
    /// </summary>
    public class Categories : ICategories
    {
        private readonly CachedCategoryRepository _cachedCategoryRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Categories(CachedCategoryRepository cachedCategoryRepository)
        {
            _cachedCategoryRepository = cachedCategoryRepository;
        }

        /// <summary>
        /// Does nothing: calling it clears no cached categories.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Invalidate()
        {
        }
    }
}
