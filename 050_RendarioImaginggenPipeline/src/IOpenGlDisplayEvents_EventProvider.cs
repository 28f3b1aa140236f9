/*
 * Turns .NET subscriptions to OnImageDataChanged into COM connection-point advisories. The first
 * add finds the connection point on the weakly held container, and every added handler gets its
 * own SinkHelper, advised separately and kept in a list with its cookie. Removal unadvises the
 * first sink whose delegate equals the handler. When that sink was the last one, removal releases
 * the connection point so that the next add starts over. Add and remove both lock on the provider
 * instance, so they never interleave.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace Rendario.Imaging.gen.Pipeline
{
    internal sealed partial class IOpenGlDisplayEvents_EventProvider : IOpenGlDisplayEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak, so the provider does not keep the container reachable; Init needs the target to
        /// still be alive when it runs.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;

        private ArrayList m_aEventSinkHelpers;

        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            Guid riid = new Guid(new byte[] {
                201,
                104,
                220,
                133,
                69,
                146,
                46,
                72,
                189,
                28,
                195,
                167,
                117,
                80,
                225,
                5});
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out connectionPoint);

            m_ConnectionPoint = connectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_OnImageDataChanged(IOpenGlDisplayEvents_OnImageDataChangedEventHandler h)
        {
            IOpenGlDisplayEvents_SinkHelper SinkHelper;
            int Cookie;

            Monitor.Enter(this);

            try
            {
                // Lazy setup runs on the first add, and again after removing the last handler has
                // nulled the connection point.
                if (m_ConnectionPoint == null)
                    Init();

                SinkHelper = new IOpenGlDisplayEvents_SinkHelper();
                Cookie = 0;
                // Advise returns the cookie that is later needed to Unadvise this exact sink;
                // adding the same handler twice advises two separate sinks.
                m_ConnectionPoint.Advise(SinkHelper, out Cookie);
                SinkHelper.m_dwCookie = Cookie;
                SinkHelper.m_OnImageDataChangedDelegate = h;

                m_aEventSinkHelpers.Add(SinkHelper);

            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnImageDataChanged(IOpenGlDisplayEvents_OnImageDataChangedEventHandler h)
        {
            int Index;
            int Count;
            IOpenGlDisplayEvents_SinkHelper SinkHelper;

            Monitor.Enter(this);

            try
            {

                if (m_aEventSinkHelpers != null)
                {
                    Count = m_aEventSinkHelpers.Count;

                    for (Index = 0; Index < Count; ++Index)
                    {
                        SinkHelper = (IOpenGlDisplayEvents_SinkHelper)m_aEventSinkHelpers[Index];
                        if ((SinkHelper.m_OnImageDataChangedDelegate != null) &&
                            SinkHelper.m_OnImageDataChangedDelegate.Equals(h))
                        {
                            m_aEventSinkHelpers.RemoveAt(Index);
                            m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);

                            // Count was read before RemoveAt, so 1 means the list is now empty;
                            // with two handlers Count is 2 and the connection point stays open.
                            if (Count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);

                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Only one matching sink is removed per call, so a handler added twice
                            // needs two removals.
                            break;
                        }
                    }
                }

            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public IOpenGlDisplayEvents_EventProvider(Object ConnectionPointContainer)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)ConnectionPointContainer);
        }

        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
