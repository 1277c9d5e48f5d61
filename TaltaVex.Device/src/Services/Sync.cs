using System.Threading.Tasks;
using TaltaVex.Device.Core.Sync;
using TaltaVex.Device.Model;

namespace TaltaVex.Device.Services
{
    /// <summary>
    /// Drops the cached stores when the app comes back online, so they are fetched again.
    /// </summary>
    public class Sync : ISync
    {
        private readonly IStores _stores;

        public Sync(IStores stores)
        {
            _stores = stores;
        }

        public bool IsActive { get; private set; }

        public Task StartSync()
        {
            IsActive = true;
            try
            {
                _stores.Invalidate();
            }
            finally
            {
                IsActive = false;
            }
            return Task.CompletedTask;
        }
    }
}
