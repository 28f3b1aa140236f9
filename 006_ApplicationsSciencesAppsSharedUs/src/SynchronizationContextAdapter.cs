using System.Threading;

namespace Applications.SciencesAppsShared.UserInterfaceWpf.Common
{
    /// <summary>
    /// Wraps a provided synchronization context and exposes its methods - useful for unit testing.
    /// </summary>
    public class SynchronizationContextAdapter : ISynchronizationContext
    {
        private SynchronizationContext _context;

        /// <param name="context"> The synchronization context to wrap and expose through this adapter. </param>
        public SynchronizationContextAdapter(SynchronizationContext context)
        {
            // Stored unchecked; a null context fails only when Post is first called.
            _context = context;
        }

        /// <summary>
        /// Wraps to the provided synchronization context's Post method
        /// </summary>
        public virtual void Post(SendOrPostCallback d, object state = null)
        {
            // Returns without waiting; d runs later on the wrapped context's thread, so exceptions
            // thrown by d do not surface to this caller.
            _context.Post(d, state);
        }
    }
}
