using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using TaltaVex.Device.Core.DependencyInjection;
using TaltaVex.Device.Core.Networking;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Entities;
using XLabs.Serialization;

namespace TaltaVex.Device.Core.Repositories
{
    /// <summary>
    /// Sends user feedback and an optional screenshot as two separate posts.
    /// </summary>
    public class FeedbackRepository : IFeedbackRepository
    {
        private IRestClient _restClient;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FeedbackRepository(IRestClient restClient)
        {
            _restClient = restClient;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task Send(Feedback feedback, Screenshot screenshot)
        {
            // Feedback is sent first; if it throws, the screenshot is never sent.
            await _restClient.SendPostRequest(feedback);
            
            // With a null screenshot only the feedback is posted.
            if(screenshot!=null)
                await _restClient.SendPostRequest(screenshot);
        }
    }
}
