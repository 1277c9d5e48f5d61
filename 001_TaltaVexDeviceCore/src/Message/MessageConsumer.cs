using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace TaltaVex.Device.Core.Message
{
    /// <summary>
    /// Runs the work queued while the app was away.
    /// </summary>
    public interface IMessageConsumer
    {
        void Enqueue(Func<Task> message);

        Task ProcessMessages();
    }

    public class MessageConsumer : IMessageConsumer
    {
        private readonly ConcurrentQueue<Func<Task>> _messages = new ConcurrentQueue<Func<Task>>();

        public void Enqueue(Func<Task> message)
        {
            _messages.Enqueue(message);
        }

        public async Task ProcessMessages()
        {
            while (_messages.TryDequeue(out var message))
            {
                await message();
            }
        }
    }
}
