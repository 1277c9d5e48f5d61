/*
 * Fetches the campaigns for a language from the server and replaces each campaign's image field
 * with the result of downloading it. It then keeps only the campaigns whose languageid matches the
 * requested code. Get supplies the UI culture's two-letter code, so a Swedish UI asks for "sv".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using TaltaVex.Device.Core.DependencyInjection;
using TaltaVex.Device.Core.Networking;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Entities;
using XLabs.Serialization;

namespace TaltaVex.Device.Core.Repositories
{
    public class CampaignRepository : ICampaignRepository
    {
        private IRestClient _restClient;

        public CampaignRepository(IRestClient restClient)
        {
            _restClient = restClient;
        }

        /// <summary>
        /// The campaigns in the language the app shows.
        /// </summary>
        public Task<List<Campaign>> Get()
        {
            return GetCampaignsForLanguage(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
        }

        public async Task<List<Campaign>> GetCampaignsForLanguage(string languageId)
        {
            // The language code travels in the request's version field.
            var campaignRequest = new CampaignLanguageRequest { version = languageId };
            var responseCampaign = await _restClient.SendPostRequest<CampaignLanguageRequest, CampaignContent>(campaignRequest);
            
            var campaigns = responseCampaign.campaigns;
            foreach (var campaign in campaigns)
            {
                campaign.image = await _restClient.DownloadImage(campaign.image);
            }
            // Filtering runs after the downloads, so an image is fetched for every campaign the
            // server returned, including those dropped here.
            return campaigns.Where(c=>c.languageid == languageId).ToList();
        }
    }
}
