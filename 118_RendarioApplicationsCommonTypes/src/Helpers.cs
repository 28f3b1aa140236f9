using System;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// Small helpers of the tasks.
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// Disposes what the field holds and empties it.
        /// </summary>
        public static void DisposeAndNull<T>(ref T disposable) where T : class, IDisposable
        {
            disposable?.Dispose();
            disposable = null;
        }
    }
}
