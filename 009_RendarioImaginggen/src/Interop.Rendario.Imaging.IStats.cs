/*
 * Connects managed OnStatsChanged handlers to a COM source's connection point. Each handler added
 * gets its own sink helper, which is advised on the connection point and kept in a list with its
 * cookie. Removing a handler unadvises its helper, and removing the last one releases the
 * connection point, so the next add looks it up again.
 */
#pragma warning disable 1591

namespace Rendario.Imaging.gen {
    /// <summary>
    ///Provider class for _IStatEvents outgoing interface
    ///</summary>
    internal sealed partial class _IStatEvents_EventProvider : _IStatEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Holds the source without keeping it alive; Init casts its Target to
        /// IConnectionPointContainer.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// One sink helper per added delegate, each carrying the cookie that Unadvise needs.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP;
            // Fixed interface id passed to FindConnectionPoint.
            System.Guid g = new System.Guid(new byte[] { 42, 123, 166, 89, 182, 95, 3, 71, 172, 157, 92, 9, 29, 162, 224, 15 });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(m_wkConnectionPointContainer.Target)).FindConnectionPoint(
                ref g, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_OnStatsChanged(_IStatEvents_OnStatsChangedEventHandler _OnStatsChangedDelegate)
        {
            // Locking on this keeps add and remove from interleaving over the shared list and
            // connection point.
            lock (this)
            {
                // Runs on the first add, and again after the last handler was removed.
                if (m_ConnectionPoint == null)
                    Init();

                _IStatEvents_SinkHelper _OnStatsChangedSinkHelper = new _IStatEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(_OnStatsChangedSinkHelper, out cookie);
                _OnStatsChangedSinkHelper.m_dwCookie = cookie;
                _OnStatsChangedSinkHelper.m_OnStatsChangedDelegate = _OnStatsChangedDelegate;
                m_aEventSinkHelpers.Add(_OnStatsChangedSinkHelper);
            }
        }

        public void remove_OnStatsChanged(_IStatEvents_OnStatsChangedEventHandler _OnStatsChangedDelegate)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IStatEvents_SinkHelper sinkHelper = (_IStatEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // Only the first helper whose delegate equals the argument is removed.
                    if (sinkHelper.m_OnStatsChangedDelegate == null || !sinkHelper.m_OnStatsChangedDelegate.Equals(_OnStatsChangedDelegate))
                        continue;

                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // With two helpers, removing one gives count 2, so it returns and the
                    // connection stays; with count 1 everything is released.
                    if (count > 1)
                        return;

                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                    break;
                }
            }
        }

        /// <summary>
        /// Casts the source to IConnectionPointContainer before it is stored.
        /// </summary>
        public _IStatEvents_EventProvider(object pSource)
        {
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pSource);
        }

        public void Dispose()
        {
            // Runs the Finalize cleanup, then stops the GC from finalizing this object again.
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
#pragma warning restore 1591
