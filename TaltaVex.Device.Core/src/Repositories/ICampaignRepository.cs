using System.Collections.Generic;
using System.Threading.Tasks;

using TaltaVex.Device.Entities;

namespace TaltaVex.Device.Core.Repositories
{
    /// <summary>
    /// Agent for handling API with campaigns.
    /// </summary>
    public interface ICampaignRepository
    {
        /// <summary>
        /// Gets campagins.
        /// </summary>
        /// <returns> A <see cref="List{Campaign}"/> with campaigns.</returns>
        Task<List<Campaign>> Get();
    }
}
