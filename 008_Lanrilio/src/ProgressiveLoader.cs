/*
 * Hands items from a producer to a consumer through a concurrent queue, with volatile flags for
 * the producer to signal completion and for the consumer to ask for a stop. Items queued before
 * AllItemsSent can still be drained with TryGet afterwards.
 */
using System;
using System.Collections.Concurrent;

namespace Lanrilio
{
    public class ProgressiveLoader<T>
    {
        /// <summary>
        /// -1 is the default item count; the class only stores NumberOfItems.
        /// </summary>
        public ProgressiveLoader(int numberOfItems = -1)
        {
            queue = new ConcurrentQueue<T>();
            guid = Guid.NewGuid();

            NumberOfItems = numberOfItems;
        }

        public ProgressiveLoader(Guid id, int numberOfItems = -1)
        {
            queue = new ConcurrentQueue<T>();
            guid = id;

            NumberOfItems = numberOfItems;
        }

        public Guid Id => guid;

        public bool StopRequested => stopRequested;

        public bool Finished => isFinished;

        public T LastItem { get; protected set; }

        public int NumberOfItems { get; set; }

        public void Send(T item)
        {
            // Once AllItemsSent has been called, sending again throws.
            if (isFinished)
            {
                throw new InvalidOperationException("Cannot send item with progressive loader as AllItemsSent has already been called.");
            }

            queue.Enqueue(item);

            LastItem = item;
        }

        public bool TryGet(out T item)
        {
            // Returns false whenever the queue is momentarily empty, which alone does not mean the
            // producer is done; Finished has to be checked too.
            return queue.TryDequeue(out item);
        }

        public void AllItemsSent()
        {
            isFinished = true;
        }

        public void Stop()
        {
            // Only sets the flag; the producer has to poll StopRequested and act on it.
            stopRequested = true;
        }

        protected readonly ConcurrentQueue<T> queue;
        protected readonly Guid guid;
        protected volatile bool stopRequested;
        protected volatile bool isFinished;
    }
}
