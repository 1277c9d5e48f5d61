using System.Threading.Tasks;

namespace TaltaVex.Device.Core.Networking
{
    /// <summary>
    /// RESTClient for communicating against the Webserver.
    /// </summary>
    public interface IRestClient
    {
        /// <summary>
        /// Gets entity with the specified URl.
        /// </summary>
        /// <typeparam name="T">Entity type.</typeparam>
        /// <param name="url">The URl to call.</param>
        /// <returns>A <see cref="Task"/>.</returns>
        Task<T> GetAsync<T>(string url);

        /// <summary>
        /// Post async with no return.
        /// </summary>
        /// <param name="url">Url to call.</param>
        /// <param name="content">Content to send.</param>
        /// <returns>A <see cref="Task"/>.</returns>
        Task PostAsync(string url, object content);

        /// <summary>
        /// Post async with response.
        /// </summary>
        /// <param name="url">Url to call.</param>
        /// <param name="content">Content to send.</param>
        /// <returns>A <see cref="Task"/> with response type.</returns>
        Task<T> PostAsync<T>(string url, object content);

        /// <summary>
        /// Delete async.
        /// </summary>
        /// <param name="url">Url to call.</param>
        /// <returns>A <see cref="Task"/>.</returns>
        Task DeleteAsync(string url);

        /// <summary>
        /// Posts a request to the route named after its type and reads the response.
        /// </summary>
        Task<TResponse> SendPostRequest<TRequest, TResponse>(TRequest request);

        /// <summary>
        /// Posts a request to the route named after its type, with no response.
        /// </summary>
        Task SendPostRequest(object request);

        /// <summary>
        /// Downloads an image and returns where it is kept on the device.
        /// </summary>
        Task<string> DownloadImage(string url);

        /// <summary>
        /// Raised once for each change between online and offline.
        /// </summary>
        event System.EventHandler<ConnectionStatusEventArgs> ConnectionStatusChanged;
    }
}
