/*
 * Lets any component ask for application shutdown by raising ShutdownRequested; if nothing has
 * subscribed, the request does nothing.
 */
namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    using System;

    /// <inheritdoc />
    public class ApplicationShutdownRequester : IApplicationShutdownRequester
    {
        /// <inheritdoc />
        public event EventHandler ShutdownRequested;

        /// <inheritdoc />
        public void RequestApplicationShutdown()
        {
            this.ShutdownRequested?.Invoke(this, EventArgs.Empty);
        }
    }
}
