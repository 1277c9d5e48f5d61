/*
 * Sends JSON HTTP requests and tracks whether the server can be reached. Every public call goes
 * through SendRequestAsync, which builds the address, adds a JSON Accept header and a serialized
 * body, and updates a static online flag. SendAsync then demands a success status and returns the
 * body, which the typed overloads deserialize with Json.NET, while DownloadImage saves the raw
 * bytes to a file. The flag and its change event are static, so all instances share them.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using TaltaVex.Device.Core.Device;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using XLabs.Serialization;
using Xamarin.Forms;

namespace TaltaVex.Device.Core.Networking
{
    public class RestClient : IRestClient
    {
        /// <summary>
        /// Given to each HttpClient with disposeHandler false, so disposing a client leaves the
        /// handler usable for later requests.
        /// </summary>
        private HttpMessageHandler _messageHandler;
        private readonly IDevice _device;
        private object _lock;

        /// <summary>
        /// Starts false, so the first response of any kind raises ConnectionStatusChanged with
        /// true.
        /// </summary>
        public static bool IsOnline { private set; get; }

        public static event EventHandler<ConnectionStatusEventArgs> ConnectionStatusChanged;

        public RestClient(HttpMessageHandler messageHandler, IDevice device)
        {
            _messageHandler = messageHandler;
            _device = device;

            _lock = new Object();
        }

        /// <summary>
        /// Forwards to the static event, so subscribers added through IRestClient hear changes from
        /// every instance.
        /// </summary>
        event EventHandler<ConnectionStatusEventArgs> IRestClient.ConnectionStatusChanged
        {
            add { ConnectionStatusChanged += value; }
            remove { ConnectionStatusChanged -= value; }
        }

        public async Task<T> GetAsync<T>(string url)
        {
            return JsonConvert.DeserializeObject<T>(await SendAsync(HttpMethod.Get, url, null));
        }

        public Task PostAsync(string url, object content)
        {
            return SendAsync(HttpMethod.Post, url, content);
        }

        public async Task<T> PostAsync<T>(string url, object content)
        {
            return JsonConvert.DeserializeObject<T>(await SendAsync(HttpMethod.Post, url, content));
        }

        public Task DeleteAsync(string url)
        {
            return SendAsync(HttpMethod.Delete, url, null);
        }

        /// <summary>
        /// The request type's simple name becomes the relative path, so a request of type
        /// LoginRequest is posted to BaseApiUrl/LoginRequest.
        /// </summary>
        public Task<TResponse> SendPostRequest<TRequest, TResponse>(TRequest request)
        {
            return PostAsync<TResponse>(typeof(TRequest).Name, request);
        }

        public Task SendPostRequest(object request)
        {
            return PostAsync(request.GetType().Name, request);
        }

        /// <summary>
        /// Downloads an image into the app's data folder and returns the file's path; an image
        /// the server does not have comes back as null and is not drawn.
        /// </summary>
        public async Task<string> DownloadImage(string url)
        {
            // A null or empty url is returned as it is, without a request.
            if (string.IsNullOrEmpty(url))
                return url;

            using (var response = await SendRequestAsync(HttpMethod.Get, url, null))
            {
                if (!response.IsSuccessStatusCode)
                    return null;

                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "images");
                Directory.CreateDirectory(folder);
                // The name is the uppercase hex SHA-256 of the url, so the same url always maps to
                // the same file and a repeat download overwrites it.
                var name = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(url)));
                // The extension comes from the path of the request address, so a path ending in
                // logo.png gives .png, and a path without one leaves only the hash.
                var path = Path.Combine(folder, name + Path.GetExtension(response.RequestMessage.RequestUri.AbsolutePath));
                File.WriteAllBytes(path, await response.Content.ReadAsByteArrayAsync());
                return path;
            }
        }

        /// <summary>
        /// Sends JSON and reads the answer; an error status throws.
        /// </summary>
        private async Task<string> SendAsync(HttpMethod method, string url, object content)
        {
            using (var response = await SendRequestAsync(method, url, content))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStringAsync();
            }
        }

        /// <summary>
        /// Sends to an absolute address, or to one under Keys.BaseApiUrl. A network failure
        /// reports offline and is rethrown; any answer from the server reports online.
        /// </summary>
        private async Task<HttpResponseMessage> SendRequestAsync(HttpMethod method, string url, object content)
        {
            // A relative url joins the base with exactly one slash: a base of "a/" and a path of
            // "/b" give "a/b".
            var address = Uri.IsWellFormedUriString(url, UriKind.Absolute) ? url : Keys.BaseApiUrl.TrimEnd('/') + "/" + url.TrimStart('/');
            using (var client = new HttpClient(_messageHandler, false))
            using (var message = new HttpRequestMessage(method, address))
            {
                message.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                if (content != null)
                    message.Content = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, "application/json");

                HttpResponseMessage response;
                // Only transport errors and cancellations, timeouts included, mark the client
                // offline, and the exception still reaches the caller.
                try
                {
                    response = await client.SendAsync(message);
                }
                catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
                {
                    ChangeConnectionStatus(false);
                    throw;
                }

                ChangeConnectionStatus(true);
                // The caller owns the returned response and disposes it, as SendAsync and
                // DownloadImage do with using.
                return response;
            }
        }

        private void ChangeConnectionStatus(bool isOnline)
        {
            // Fires only on a transition, so repeated successes or repeated failures raise
            // nothing.
            if (IsOnline == isOnline)
                return;
            
            IsOnline = isOnline;
            if (ConnectionStatusChanged != null)
                ConnectionStatusChanged(this, new ConnectionStatusEventArgs(isOnline));
        }
    }
}
