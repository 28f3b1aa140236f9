/*
 * Gathers region writes for one pyramid from any number of threads and applies them in one batch.
 * Add only enqueues, without locking, and Flush drains the queue in enqueue order into the
 * pyramid, then saves it once.
 */
using System.Collections.Concurrent;
using NanoMineralModel.Classification.Pyramids;
using Rendario.Applications.NanoMineral.BasicTypes;

namespace NanoAppLib.Classification.Pyramids
{
    /// <summary>
    /// Updates to one pyramid, gathered from many threads until Flush.
    /// </summary>
    public class UpdateQueue<T> : IUpdateQueue
    {
        private readonly IPyramid<T> _pyramid;
        private readonly ConcurrentQueue<(IImageRegion Region, T Value)> _updates = new ConcurrentQueue<(IImageRegion Region, T Value)>();

        public UpdateQueue(IPyramid<T> pyramid)
        {
            _pyramid = pyramid;
        }

        public static UpdateQueue<T> Create(IPyramid<T> pyramid) => new UpdateQueue<T>(pyramid);

        public void Add(IImageRegion region, T value) => _updates.Enqueue((region, value));

        public void Flush()
        {
            // Locking on the pyramid object keeps flushes that share it from interleaving their
            // writes and saves.
            lock (_pyramid)
            {
                while (_updates.TryDequeue(out var update))
                    _pyramid.Write(update.Region, update.Value);
                _pyramid.Save();
            }
        }
    }
}
