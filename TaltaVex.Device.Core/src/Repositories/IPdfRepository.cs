using System.Threading.Tasks;

namespace TaltaVex.Device.Core.Repositories
{
    /// <summary>
    /// Interface for fetching PDF documents.
    /// </summary>
    public interface IPdfRepository
    {
        /// <summary>
        /// Fetches PDF as byte[] from the given url.
        /// </summary>
        /// <returns>A <see cref="Task{TResult}"/> with <see cref="T:byte[]"/></returns>
        Task<byte[]> GetPdf(string url);
    }
}
