/*
 * Wraps a replaceable CancellationTokenSource. RequestCancellation cancels the current source and
 * raises CancellationRequested. Reset disposes that source and puts a fresh one in its place, and
 * Dispose releases the current one. Tokens taken before Reset stay tied to the disposed source, so
 * only later reads of the property see the new one.
 */
namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    using System;
    using System.Threading;

    /// <inheritdoc />
    public class CancellationTokenSourceDecorator : ICancellationTokenSourceDecorator, IDisposable
    {
        /// <inheritdoc />
        public CancellationTokenSource CancellationTokenSource { get; private set; } = new CancellationTokenSource();

        /// <inheritdoc />
        public event EventHandler CancellationRequested = (c, d) => { };

        /// <inheritdoc />
        public void RequestCancellation()
        {
            // A second request on the same source returns here, so CancellationRequested fires at
            // most once between resets.
            if (this.CancellationTokenSource.IsCancellationRequested)
            {
                return;
            }

            // Cancel runs the token's registered callbacks before the event below is raised.
            this.CancellationTokenSource.Cancel();

            this.CancellationRequested?.Invoke(this, EventArgs.Empty);
        }

        /// <inheritdoc />
        public void Reset()
        {
            this.CancellationTokenSource.Dispose();
            this.CancellationTokenSource = new CancellationTokenSource();
        }

        private bool _disposed;

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the <see cref="CancellationTokenSource"/>.
        /// </summary>
        /// <param name="disposing">false, when called inside the finalizer. true, when called from Dispose() outside the finalizer.</param>
        private void Dispose(bool disposing)
        {
            if (this._disposed)
            {
                return;
            }

            // With disposing false only the flag is set and the source is left alone.
            if (disposing)
            {
                this.CancellationTokenSource.Dispose();
                this.CancellationTokenSource = null;
            }

            this._disposed = true;
        }
    }
}
