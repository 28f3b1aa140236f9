/*
 * Maps the OnError, OnApplicationChanged and OnStateChanged events of a COM source onto .NET
 * handlers. Every add creates an IPatternRegularCrossSectionExEvents_SinkHelper and advises it on
 * a connection point that Init fetches lazily, then stores the sink with its cookie. Every remove
 * unadvises the first sink with an equal handler. When the removed sink was the only one left, the
 * connection point is released and the list dropped, so a later add reconnects. Add and remove
 * serialize on a lock on the instance.
 */
namespace Rendario.XT.ViewServer.gen
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    
    
    internal sealed partial class IPatternRegularCrossSectionExEvents_EventProvider : global::System.IDisposable, global::Rendario.XT.ViewServer.gen.IPatternRegularCrossSectionExEvents_Event
    {
        
        /// <summary>
        /// Retained after disconnecting so Init can ask for the connection point again.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Shared by all three events, one sink per add. It is null while disconnected, which is
        /// the test the remove methods make.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means disconnected and triggers Init in the add methods; it is set and cleared
        /// together with the list.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp_ConnectionPoint = null;
            // Interface ID passed to FindConnectionPoint to choose the connection point.
            System.Guid tmp_uuidConnectionPoint = new System.Guid(new byte[] { 0x9C, 0x14, 0xBA, 0x12, 0xF, 0x9A, 0x5B, 0x41, 0xB1, 0x98, 0x1A, 0x3A, 0xC4, 0xA, 0x83, 1 });
            // A failure throws before either field is assigned, leaving the provider disconnected
            // so the next add retries.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp_uuidConnectionPoint, out tmp_ConnectionPoint);
            m_ConnectionPoint = tmp_ConnectionPoint;
            // Replaces the list that the last remove set to null.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_OnError(global::Rendario.XT.ViewServer.gen.IPatternRegularCrossSectionExEvents_OnErrorEventHandler handler)
        {
            // The lock keeps Init, Advise and the list update of one call from interleaving with
            // another add or remove.
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // Never reused: each call, even with a handler already present, gets its own sink,
                // connection and cookie.
                global::Rendario.XT.ViewServer.gen.IPatternRegularCrossSectionExEvents_SinkHelper tmp_SinkHelper = new global::Rendario.XT.ViewServer.gen.IPatternRegularCrossSectionExEvents_SinkHelper();
                int tmp_dwCookie;
                // Advise comes before storing the delegate, so an early event is dropped by the
                // sink's null check. A throwing Advise leaves the list unchanged.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                tmp_SinkHelper.m_OnErrorDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
        }
        
        public void remove_OnError(global::Rendario.XT.ViewServer.gen.IPatternRegularCrossSectionExEvents_OnErrorEventHandler handler)
        {
            lock (this)
            {
                // Nothing to remove while disconnected.
                if ((m_aEventSinkHelpers != null))
                {
                    // Count is captured once; any RemoveAt is followed by break, so the shortened
                    // list is never indexed.
                    int tmp_Count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < tmp_Count); 
                    i = (i + 1))
                    {
                        global::Rendario.XT.ViewServer.gen.IPatternRegularCrossSectionExEvents_SinkHelper tmp_SinkHelper = ((global::Rendario.XT.ViewServer.gen.IPatternRegularCrossSectionExEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        // Sinks from other add methods hold null here and are skipped; only the
                        // first equal handler is removed.
                        if (((tmp_SinkHelper.m_OnErrorDelegate != null) && tmp_SinkHelper.m_OnErrorDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            // The check uses the count before RemoveAt. 4 sinks give 4, three
                            // remain and the connection stays; 1 gives 1, the list is empty and
                            // the connection is released.
                            if ((tmp_Count > 1))
                            {
                                break;
                            }
                            // Frees this wrapper's reference; with both fields null the next add
                            // calls Init.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        public void add_OnApplicationChanged(global::Rendario.XT.ViewServer.gen.IPatternRegularCrossSectionExEvents_OnApplicationChangedEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                global::Rendario.XT.ViewServer.gen.IPatternRegularCrossSectionExEvents_SinkHelper tmp_SinkHelper = new global::Rendario.XT.ViewServer.gen.IPatternRegularCrossSectionExEvents_SinkHelper();
                int tmp_dwCookie;
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                // Only this field is filled, so the sink forwards OnApplicationChanged and leaves
                // the other two events unhandled.
                tmp_SinkHelper.m_OnApplicationChangedDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
        }
        
        public void remove_OnApplicationChanged(global::Rendario.XT.ViewServer.gen.IPatternRegularCrossSectionExEvents_OnApplicationChangedEventHandler handler)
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
                        global::Rendario.XT.ViewServer.gen.IPatternRegularCrossSectionExEvents_SinkHelper tmp_SinkHelper = ((global::Rendario.XT.ViewServer.gen.IPatternRegularCrossSectionExEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        // Matches only sinks created by add_OnApplicationChanged.
                        if (((tmp_SinkHelper.m_OnApplicationChangedDelegate != null) && tmp_SinkHelper.m_OnApplicationChangedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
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
        
        public void add_OnStateChanged(global::Rendario.XT.ViewServer.gen.IPatternRegularCrossSectionExEvents_OnStateChangedEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                global::Rendario.XT.ViewServer.gen.IPatternRegularCrossSectionExEvents_SinkHelper tmp_SinkHelper = new global::Rendario.XT.ViewServer.gen.IPatternRegularCrossSectionExEvents_SinkHelper();
                int tmp_dwCookie;
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                // Each sink handles one event; this one answers OnStateChanged only.
                tmp_SinkHelper.m_OnStateChangedDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
        }
        
        public void remove_OnStateChanged(global::Rendario.XT.ViewServer.gen.IPatternRegularCrossSectionExEvents_OnStateChangedEventHandler handler)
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
                        global::Rendario.XT.ViewServer.gen.IPatternRegularCrossSectionExEvents_SinkHelper tmp_SinkHelper = ((global::Rendario.XT.ViewServer.gen.IPatternRegularCrossSectionExEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        // Same matching rule as remove_OnError: non-null and equal.
                        if (((tmp_SinkHelper.m_OnStateChangedDelegate != null) && tmp_SinkHelper.m_OnStateChangedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if ((tmp_Count > 1))
                            {
                                break;
                            }
                            // Runs only when no sink of any of the three events remains.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        public IPatternRegularCrossSectionExEvents_EventProvider(object ConnectionPointContainerObj)
        {
            // The cast throws InvalidCastException for an object without
            // IConnectionPointContainer; no connection is made here.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(ConnectionPointContainerObj));
        }
        
        public void Dispose()
        {
            // Finalize is called directly, and GC.SuppressFinalize then keeps the runtime from
            // running a finalizer for the object on collection.
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
