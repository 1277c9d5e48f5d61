using TaltaVex.Device.Entities;
using System.Threading.Tasks;

namespace TaltaVex.Device.Core.Repositories
{
    /// <summary>
    /// Repository for app version.
    /// </summary>
    public interface IAppVersionRepository
    {
        /// <summary>
        /// Get updated info for app version.
        /// </summary>
        /// <param name="version">Version.</param>
        /// <returns>A <see cref="Task{AppVersionResult}"/> of <see cref="AppVersionResult"/> .</returns>
        Task<AppVersionResult> GetUpdateInfoAsync(AppVersion version);
    }
}
