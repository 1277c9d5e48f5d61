using System;
using System.Text;
using System.Threading.Tasks;
using TaltaVex.Device.Core.Device;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using XLabs.Serialization;
using Xamarin.Forms;
using System.Runtime.CompilerServices;

namespace TaltaVex.Device.Core.Networking
{
    public class RestClient : IRestClient
    {
        private HttpMessageHandler _messageHandler;
        private readonly IDevice _device;
        private object _lock;

        /// <summary>
        /// IsOnline is static, so it is shared by every RestClient instance, and the change event
        /// is static too.
        /// </summary>
        public static bool IsOnline { private set; get; }

        public static event EventHandler<ConnectionStatusEventArgs> ConnectionStatusChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RestClient(HttpMessageHandler messageHandler, IDevice device)
        {
            _messageHandler = messageHandler;
            _device = device;

            _lock = new Object();
        }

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

        public Task<TResponse> SendPostRequest<TRequest, TResponse>(TRequest request)
        {
            return PostAsync<TResponse>(typeof(TRequest).Name, request);
        }

        public Task SendPostRequest(object request)
        {
            return PostAsync(request.GetType().Name, request);
        }

        /// <summary>
        /// Sends JSON to an address under Keys.BaseApiUrl. A network failure reports offline and is
        /// rethrown; any answer from the server reports online, and an error status then throws.
        /// </summary>
        private async Task<string> SendAsync(HttpMethod method, string url, object content)
        {
            using (var client = new HttpClient(_messageHandler, false))
            using (var message = new HttpRequestMessage(method, Keys.BaseApiUrl.TrimEnd('/') + "/" + url.TrimStart('/')))
            {
                message.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                if (content != null)
                    message.Content = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, "application/json");

                HttpResponseMessage response;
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
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStringAsync();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeConnectionStatus(bool isOnline)
        {
            // The event is raised only when the state actually changes, so a repeated status
            // causes no duplicate notification.
            if (IsOnline == isOnline)
                return;
            
            IsOnline = isOnline;
            // Handlers get this instance as sender, but the state they read is static.
            if (ConnectionStatusChanged != null)
                ConnectionStatusChanged(this, new ConnectionStatusEventArgs(isOnline));
        }
    }
}
