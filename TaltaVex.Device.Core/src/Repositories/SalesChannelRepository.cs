/*
 * Fetches the sales channels for one language from the server's stores endpoint through the
 * injected REST client, with nothing cached or stored locally.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TaltaVex.Device.Core.Networking;
using TaltaVex.Device.Entities.Store;

namespace TaltaVex.Device.Core.Repositories
{
    public class SalesChannelRepository : ISalesChannelRepository
    {
        IRestClient _restClient;

        public SalesChannelRepository(IRestClient restClient)
        {
            _restClient = restClient;
        }

        public async Task<IEnumerable<SalesChannel>> GetAllAsync(string languageId)
        {
            // Escaping the language id keeps characters such as & or = from breaking the query
            // string.
            return await _restClient.GetAsync<List<SalesChannel>>("stores?languageId=" + System.Uri.EscapeDataString(languageId));
        }
    }
}
