// Stand-in for the phone's UI thread: one queue of work, run on the thread that pumps it.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace TaltaVex.Host
{
    public class MainLoop : SynchronizationContext
    {
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();

        public Thread Thread { get; private set; }

        /// <summary>Whether work that will come back here is still out, such as a request.</summary>
        public Func<bool> Working { get; set; }

        /// <summary>Told of each exception that work on this thread threw.</summary>
        public event Action<Exception> UnhandledException;

        public override void Post(SendOrPostCallback d, object state) => _queue.Add(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread == Thread)
                d(state);
            else
                Post(d, state);
        }

        public void BeginInvoke(Action action) => _queue.Add(action);

        private int _operations;

        /// <summary>Whether an async void method begun here, such as an event handler, is still running.</summary>
        public bool HasOperations => Volatile.Read(ref _operations) > 0;

        public override void OperationStarted() => Interlocked.Increment(ref _operations);

        public override void OperationCompleted() => Interlocked.Decrement(ref _operations);

        private void Guard(Action action)
        {
            try
            {
                action?.Invoke();
            }
            catch (Exception ex)
            {
                UnhandledException?.Invoke(ex);
            }
        }

        /// <summary>
        /// Runs the action on this thread, then the work it leads to, until nothing has come for
        /// the idle time and nothing is out (network answers come back here too).
        /// </summary>
        public void Run(Action action, int idleMilliseconds = 400, int maxMilliseconds = 20000)
        {
            var previous = Current;
            Thread = Thread.CurrentThread;
            SetSynchronizationContext(this);
            try
            {
                Guard(action);
                var started = Environment.TickCount64;
                while (Environment.TickCount64 - started < maxMilliseconds)
                {
                    if (_queue.TryTake(out var work, idleMilliseconds))
                        Guard(work);
                    else if (Working?.Invoke() != true)
                        break;
                }
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }
    }
}
