using System;
using System.Collections.Concurrent;

namespace NanoAppLib.Classification.Pyramids
{
    /// <summary>
    /// The pixel buffers of the pyramids being written, by pyramid folder, so every pyramid object
    /// on one folder shares one image.
    /// </summary>
    public class PyramidImageCache
    {
        private readonly ConcurrentDictionary<string, object> _buffers = new ConcurrentDictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public T GetOrAdd<T>(string pyramidPath, Func<T> create) where T : class => (T)_buffers.GetOrAdd(pyramidPath, p => create());

        public void Clear() => _buffers.Clear();
    }
}
