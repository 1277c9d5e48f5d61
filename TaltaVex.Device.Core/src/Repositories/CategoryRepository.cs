/*
 * Posts a language id to the server for its categories and returns them after swapping each
 * category's image field for the downloaded image.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TaltaVex.Device.Core.DependencyInjection;
using TaltaVex.Device.Core.Networking;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Entities;
using XLabs.Serialization;

namespace TaltaVex.Device.Core.Repositories
{
    public class CategoryRepository : ICategoryRepository
    {
        private IRestClient _restClient;

        public CategoryRepository(IRestClient restClient)
        {
            _restClient = restClient;
        }

        public async Task<IEnumerable<CategoryItem>> GetByLanguageIdAsync(string languageId)
        {
            var catrequest = new CategoryLanguageRequest { languageid = languageId };
            var categoriesResponse = await _restClient.SendPostRequest<CategoryLanguageRequest, CategoryRootContent>(catrequest);
            
            var categories = categoriesResponse.categories;
            // Downloads run one after another, each awaited before the next starts, so the call
            // lasts as long as all downloads together.
            foreach (var category in categories)
            {
                category.image = await _restClient.DownloadImage(category.image);
            }

            return categories;
        }
    }
}
