using System.Threading;

namespace Applications.SciencesAppsShared.UserInterfaceWpf.Common
{
    /// <summary>
    /// Defines API for synchronization context for running tasks on the GUI thread.
    /// </summary>
    public interface ISynchronizationContext
    {
        /// <summary>
        /// Dispatches an asynchronous callback to the synchronization context.
        /// </summary>
        void Post(SendOrPostCallback d, object state = null);
    }
}
