using System;

using Rendario.Applications.Common.Logging;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Base for offline parts: gives a per-type logger under the "JalsaFenCommon.OMP" category and
    /// tracks disposal.
    /// </summary>
    internal abstract class OmpBaseOffline
    {
        protected bool Disposed { get; private set; }

        private readonly LogMessage _log;

        protected LogMessage Log => _log;

        /// <summary>
        /// The logger is built from the runtime type, so each subclass logs under its own type
        /// name.
        /// </summary>
        protected OmpBaseOffline()
        {
            var containingType = GetType();
            _log = new LogMessage("JalsaFenCommon.OMP", containingType);
        }

        /// <summary>
        /// Derived classes call this at the start of a method; once Dispose(bool) has run, it logs
        /// a warning and throws ObjectDisposedException.
        /// </summary>
        protected void CheckIfDisposed()
        {
            if (Disposed)
            {
                Log.Developer2.Warning(nameof(CheckIfDisposed), "Calling method while object is disposed.");
                throw new ObjectDisposedException("Object '" + this + "' is already disposed.");
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Overrides must call this base method, or Disposed stays false and CheckIfDisposed
            // never throws.
            Disposed = true;
        }
    }
}
