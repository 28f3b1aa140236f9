using System;
using JalsaFen.Core.Utilities.Interfaces;

namespace JalsaFen.Core.Utilities.Dispose
{
    public static class DisposeUtils
    {
        /// <summary>
        /// Disposes the instance when it is disposable; returns false for null and for other objects.
        /// </summary>
        public static bool TryDispose<T>(this T instance) where T : class
        {
            if (!(instance is IDisposable disposable))
            {
                return false;
            }

            disposable.Dispose();
            return true;
        }

        /// <summary>
        /// Wraps the instance so that disposing the wrapper disposes the instance.
        /// </summary>
        public static IDisposable<T> ToDisposable<T>(this T instance) where T : class
            => new Disposable<T>(instance);
    }
}
