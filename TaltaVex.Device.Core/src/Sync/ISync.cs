using System.Threading.Tasks;

namespace TaltaVex.Device.Core.Sync
{
    /// <summary>
    /// Brings what the device keeps up to date with the server.
    /// </summary>
    public interface ISync
    {
        bool IsActive { get; }

        Task StartSync();
    }
}
