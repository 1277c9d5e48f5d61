using System.Threading.Tasks;

namespace TaltaVex.Device.Core.Message
{
    /// <summary>
    /// Runs the work queued while the app was away.
    /// </summary>
    public interface IMessageConsumer
    {
        Task ProcessMessages();
    }

    public class MessageConsumer : IMessageConsumer
    {
        /// <summary>
        /// No part of the app queues work while it is away, so there is nothing to run yet.
        /// </summary>
        public Task ProcessMessages()
        {
            return Task.CompletedTask;
        }
    }
}
