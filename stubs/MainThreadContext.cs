using System;
using System.Collections.Concurrent;
using System.Threading;

namespace UnityEngine
{
    // Stand-in for Unity's main-thread synchronization context: async continuations queue here and run in
    // PlayerLoop's frames; it counts the async void methods still pending. What a callback throws is printed.
    internal class MainThreadContext : SynchronizationContext
    {
        private readonly ConcurrentQueue<(SendOrPostCallback callback, object state)> queue = new();
        private int pending;

        internal bool IsIdle => pending == 0 && queue.IsEmpty;

        public override void Post(SendOrPostCallback d, object state)
        {
            queue.Enqueue((d, state));
        }

        public override void OperationStarted()
        {
            Interlocked.Increment(ref pending);
        }

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref pending);
        }

        internal void RunQueued()
        {
            while (queue.TryDequeue(out (SendOrPostCallback callback, object state) item))
            {
                try
                {
                    item.callback(item.state);
                }
                catch (Exception exception)
                {
                    Debug.LogException(exception);
                }
            }
        }
    }
}
