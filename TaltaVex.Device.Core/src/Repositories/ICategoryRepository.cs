using System.Collections.Generic;
using System.Threading.Tasks;
using TaltaVex.Device.Entities;

namespace TaltaVex.Device.Core.Repositories
{
    /// <summary>
    /// Interface for working with a category type from our API.
    /// </summary>
    public interface ICategoryRepository
    {
        /// <summary>
        /// Get by language.
        /// </summary>
        /// <param name="languageId">Language user selected.</param>
        /// <returns>a <see cref="Task{T}"/> of <see cref="CategoryItem"/>.</returns>
        Task<IEnumerable<CategoryItem>> GetByLanguageIdAsync(string languageId);
    }
}
