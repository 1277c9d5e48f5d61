/*
 * Asks the server whether an update exists for a given app version by wrapping the version in a
 * request, posting it through the injected REST client and returning the server's reply unchanged.
 */
using System;
using System.Threading.Tasks;
using TaltaVex.Device.Core.DependencyInjection;
using TaltaVex.Device.Core.Networking;
using TaltaVex.Device.Entities;
using XLabs.Serialization;

namespace TaltaVex.Device.Core.Repositories
{
    public class AppVersionRepository : IAppVersionRepository
    {
        private IRestClient _restClient;

        public AppVersionRepository(IRestClient restClient)
        {
            _restClient = restClient;
        }

        public async Task<AppVersionResult> GetUpdateInfoAsync(AppVersion version)
        {
            var request = new AppVersionRequest() { version = version };
            return await _restClient.SendPostRequest<AppVersionRequest, AppVersionResult>(request);
        }
    }
}
