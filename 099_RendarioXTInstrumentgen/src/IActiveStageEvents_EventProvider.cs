/*
 * Bridges .NET event subscriptions for ActiveStageChanged to the COM connection-point mechanism.
 * Adding a handler wraps it in a sink helper, advises the connection point with that helper and
 * keeps the returned cookie. Removing a handler finds the helper that holds an equal delegate,
 * unadvises by its cookie and drops the helper. The connection point is looked up on the first add
 * and released when the last helper is removed, so a later add looks it up again. Both paths lock
 * on the provider instance, so one thread at a time changes the helper list and connection point.
 */
using System;
using System.Runtime.InteropServices.ComTypes;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// Event provider class for Rendario.XT.Instrument.gen.IActiveStageEvents
    /// </summary>
    internal sealed partial class IActiveStageEvents_EventProvider : IActiveStageEvents_Event, IDisposable 
    {

        /// <summary>
        /// Each call advises a new sink even when the same handler is already attached, so adding
        /// one handler twice makes two sinks, and each needs its own remove call.
        /// </summary>
        public void add_ActiveStageChanged(global::Rendario.XT.Instrument.gen.IActiveStageEvents_ActiveStageChangedEventHandler handler) {
            lock (this) {
                // Init runs only while no connection point is held: on first use, and again after
                // the last handler has been removed.
                if (m_ConnectionPoint == null) {
                    Init();
                }
                global::Rendario.XT.Instrument.gen.IActiveStageEvents_SinkHelper sinkHelper = new global::Rendario.XT.Instrument.gen.IActiveStageEvents_SinkHelper();
                int cookie;
                // Advise returns a cookie that names this subscription; it is stored on the helper
                // because Unadvise needs it to end the subscription.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ActiveStageChangedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_ActiveStageChanged(global::Rendario.XT.Instrument.gen.IActiveStageEvents_ActiveStageChangedEventHandler handler) {
            lock (this) {
                // A null list means no handler was added, or the last one was already removed, so
                // there is nothing to unadvise.
                if (m_aEventSinkHelpers == null) { return; }

                // The count is read once before the loop; the loop breaks right after RemoveAt, so
                // the shifted list is never read at a stale index.
                int helperCount = m_aEventSinkHelpers.Count;
                for (int i = 0; i < helperCount; i++) {
                    IActiveStageEvents_SinkHelper sinkHelper = (IActiveStageEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Delegates are compared with Equals, so a handler rebuilt from the same
                    // method and target still matches. Only the first match is removed.
                    if ((null != sinkHelper.m_ActiveStageChangedDelegate) && (sinkHelper.m_ActiveStageChangedDelegate.Equals(handler))) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // helperCount is the count before removal, so 1 means the list is now
                        // empty. With two handlers, the first removal sees 2 and keeps the
                        // connection point; the second sees 1, releases it and clears both fields
                        // for the next Init.
                        if (helperCount == 1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }                
            }
        }

        /// <summary>
        /// Looks up the connection point for the event interface named by the GUID below, and
        /// starts an empty sink list.
        /// </summary>
        private void Init()
        {
            Guid guid = new Guid(new byte[] {
               0xa9,                                        
               0xba,
               0x4b,
               0x40,
               0x9c,
               0x3e,
               0x2f,
               0x45,
               0xa2,
               0xc1,
               0xa1,
               0x35,
               0x40,
               0xa8,
               0x18,
               0x80 });

            IConnectionPoint tempConnectionPoint = null;
            // This ComTypes call throws on a failed HRESULT, so if the container has no such
            // connection point, neither field below is set.
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Set once in the constructor; every connection-point lookup goes through it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds one sink helper for each added handler, in add order. It is null before the first
        /// add and again after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Represents the com event source.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// The cast throws InvalidCastException when pUnk does not support
        /// IConnectionPointContainer, so no provider is built for such an object.
        /// </summary>
        public IActiveStageEvents_EventProvider(object pUnk)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pUnk;
        }

        /// <summary>
        /// Runs the Finalize cleanup now, then suppresses finalization so the garbage collector
        /// does not run that cleanup a second time.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
