using System;
using System.Net.Http;
using System.Threading.Tasks;
using TaltaVex.Device.Core.DependencyInjection;

namespace TaltaVex.Device.Core.Repositories
{
    /// <summary>
    /// Downloads PDF files as raw bytes over one HttpClient kept for the repository's lifetime.
    /// </summary>
    public class PdfRepository : IPdfRepository
    {
        private HttpClient client;

        public PdfRepository()
        {
            client = new HttpClient();
        }

        public async Task<byte[]> GetPdf(string url)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, url);

            // A failed request, such as for a file the server no longer has, gives null.
            var response = await client.SendAsync(request);
            if (!response.IsSuccessStatusCode)
                return null;
            return await response.Content.ReadAsByteArrayAsync();
        }
    }
}
