using TaltaVex.Device.Entities.Store;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace TaltaVex.Device.Core.Repositories
{
    /// <summary>
    /// Agent for handling API with stock.
    /// </summary>
    public interface ISalesChannelRepository
    {
        /// <summary>
        /// Get all from DB, nothing but the full list with languages.
        /// </summary>
        /// <returns>A <see cref="IEnumerable{T}"/> of <see cref="SalesChannel"/>.</returns>
        Task<IEnumerable<SalesChannel>> GetAllAsync(string languageId);
    }   
}
