using System;
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    /// <summary>
    /// Queue extensions
    /// </summary>
    public static class QueueExtensions
    {
        /// <summary>
        /// Dequeues upto <paramref name="maxCount"/> elements from a queue.
        /// </summary>
        /// <typeparam name="T">The type of items in <paramref name="queue"/></typeparam>
        /// <param name="queue">The <see cref="Queue{T}"/> to be dequeued</param>
        /// <param name="maxCount">The maximum number of items to dequeue</param>
        /// <returns>Elements dequeued from this <see cref="Queue{T}"/>, up to a maximum of <paramref name="maxCount"/>.</returns>
        public static IEnumerable<T> Dequeue<T>(this Queue<T> queue, Int32 maxCount)
        {
            // Lazy: nothing is dequeued until enumeration starts, and each item leaves the queue
            // as it is yielded. Stopping enumeration early leaves the remaining items queued, and
            // a maxCount of zero or less removes nothing.
            for (Int32 i = 0; i < maxCount && queue.Count > 0; ++i)
            {
                yield return queue.Dequeue();
            }
        }
    }
}
