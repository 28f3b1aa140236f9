/*
 * Connects .NET handlers for OnPatternAdded and OnPatternRemoved to a COM connection point. Each
 * add creates an IPatternListExEvents_SinkHelper, advises it and records it with its cookie; each
 * remove unadvises the first sink holding an equal handler. Init finds the connection point on
 * first use. It is released when the last sink of either event is removed, after which an add
 * reconnects. Add and remove lock on the instance.
 */
namespace Rendario.XT.ViewServer.gen
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    
    
    internal sealed partial class IPatternListExEvents_EventProvider : global::System.IDisposable, global::Rendario.XT.ViewServer.gen.IPatternListExEvents_Event
    {
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Sinks for both events, one per add call; null whenever no connection is held.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Add checks this field and remove checks the list. Init sets both and the last remove
        /// clears both, keeping them in step.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp_ConnectionPoint = null;
            // Interface ID of the outgoing interface requested from the container.
            System.Guid tmp_uuidConnectionPoint = new System.Guid(new byte[] { 0x7E, 0, 1, 0x9A, 0x63, 0x80, 0x7C, 0x43, 0xA2, 0x17, 0x6F, 0x45, 19, 0xA3, 0x3A, 0xA1 });
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp_uuidConnectionPoint, out tmp_ConnectionPoint);
            m_ConnectionPoint = tmp_ConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_OnPatternAdded(global::Rendario.XT.ViewServer.gen.IPatternListExEvents_OnPatternAddedEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                global::Rendario.XT.ViewServer.gen.IPatternListExEvents_SinkHelper tmp_SinkHelper = new global::Rendario.XT.ViewServer.gen.IPatternListExEvents_SinkHelper();
                int tmp_dwCookie;
                // The sink is advised before its handler is stored, so an event in between reaches
                // a null delegate and is ignored.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                // Only this delegate is set, so the sink ignores OnPatternRemoved.
                tmp_SinkHelper.m_OnPatternAddedDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
        }
        
        public void remove_OnPatternAdded(global::Rendario.XT.ViewServer.gen.IPatternListExEvents_OnPatternAddedEventHandler handler)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    // Read once; each match path breaks right after RemoveAt, so the loop never
                    // reads past the shortened list.
                    int tmp_Count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < tmp_Count); 
                    i = (i + 1))
                    {
                        global::Rendario.XT.ViewServer.gen.IPatternListExEvents_SinkHelper tmp_SinkHelper = ((global::Rendario.XT.ViewServer.gen.IPatternListExEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        // Equals on delegates compares target and method. Only the first match is
                        // removed, so a handler added twice needs two removes.
                        if (((tmp_SinkHelper.m_OnPatternAddedDelegate != null) && tmp_SinkHelper.m_OnPatternAddedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            // tmp_Count is the size before removal. 2 sinks give 2, one stays and
                            // the connection is kept; 1 gives 1 and the connection is released.
                            if ((tmp_Count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        public void add_OnPatternRemoved(global::Rendario.XT.ViewServer.gen.IPatternListExEvents_OnPatternRemovedEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                global::Rendario.XT.ViewServer.gen.IPatternListExEvents_SinkHelper tmp_SinkHelper = new global::Rendario.XT.ViewServer.gen.IPatternListExEvents_SinkHelper();
                int tmp_dwCookie;
                // Each call gets its own sink and cookie, even for a handler that is already
                // registered.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                tmp_SinkHelper.m_OnPatternRemovedDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
        }
        
        public void remove_OnPatternRemoved(global::Rendario.XT.ViewServer.gen.IPatternListExEvents_OnPatternRemovedEventHandler handler)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmp_Count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < tmp_Count); 
                    i = (i + 1))
                    {
                        global::Rendario.XT.ViewServer.gen.IPatternListExEvents_SinkHelper tmp_SinkHelper = ((global::Rendario.XT.ViewServer.gen.IPatternListExEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmp_SinkHelper.m_OnPatternRemovedDelegate != null) && tmp_SinkHelper.m_OnPatternRemovedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if ((tmp_Count > 1))
                            {
                                break;
                            }
                            // Reached only when this was the last sink of either event; nulling
                            // both fields makes the next add call Init.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        public IPatternListExEvents_EventProvider(object ConnectionPointContainerObj)
        {
            // Stores the container only; a non-container object makes this cast throw
            // InvalidCastException.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(ConnectionPointContainerObj));
        }
        
        public void Dispose()
        {
            // GC.SuppressFinalize after Finalize stops the runtime from finalizing this object
            // later.
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
