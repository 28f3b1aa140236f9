/*
 * Delivers the COM events OnUsedIonBeamCurrentTypeChanged and OnUpdatePatterningBeamCurrent to
 * .NET handlers. Each add wraps its handler in a fresh IPatterningSettingsExEvents_SinkHelper,
 * advises it on a connection point that Init finds on first use, and records the sink with its
 * cookie. Each remove unadvises the first sink holding an equal handler. If no sinks remain, it
 * releases the connection point so a later add reconnects. Both operations lock on the instance.
 */
namespace Rendario.XT.ViewServer.gen
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    
    
    internal sealed partial class IPatterningSettingsExEvents_EventProvider : global::System.IDisposable, global::Rendario.XT.ViewServer.gen.IPatterningSettingsExEvents_Event
    {
        
        /// <summary>
        /// Kept after disconnecting so a later Init can look the connection point up again.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// One entry per add, for either event; null when no connection is held.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// The add methods treat null as not connected and call Init; the last remove nulls it
        /// together with the list.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp_ConnectionPoint = null;
            // Interface ID given to FindConnectionPoint to choose the connection point.
            System.Guid tmp_uuidConnectionPoint = new System.Guid(new byte[] { 0xFF, 0x21, 0x34, 0xD9, 0x43, 0xAC, 0x49, 0x44, 0x81, 0x57, 0x4, 0x78, 0x71, 0x65, 0x9C, 0 });
            // A failing lookup throws before either field changes, so the provider stays
            // disconnected.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp_uuidConnectionPoint, out tmp_ConnectionPoint);
            m_ConnectionPoint = tmp_ConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_OnUsedIonBeamCurrentTypeChanged(global::Rendario.XT.ViewServer.gen.IPatterningSettingsExEvents_OnUsedIonBeamCurrentTypeChangedEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // A handler added twice gets two sinks and two connections; each remove then
                // undoes one.
                global::Rendario.XT.ViewServer.gen.IPatterningSettingsExEvents_SinkHelper tmp_SinkHelper = new global::Rendario.XT.ViewServer.gen.IPatterningSettingsExEvents_SinkHelper();
                int tmp_dwCookie;
                // The delegate is stored only after Advise, so an event arriving in between is
                // ignored by the sink's null check.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                tmp_SinkHelper.m_OnUsedIonBeamCurrentTypeChangedDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
        }
        
        public void remove_OnUsedIonBeamCurrentTypeChanged(global::Rendario.XT.ViewServer.gen.IPatterningSettingsExEvents_OnUsedIonBeamCurrentTypeChangedEventHandler handler)
        {
            lock (this)
            {
                // While disconnected there is nothing to unadvise, so the call returns.
                if ((m_aEventSinkHelpers != null))
                {
                    int tmp_Count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < tmp_Count); 
                    i = (i + 1))
                    {
                        global::Rendario.XT.ViewServer.gen.IPatterningSettingsExEvents_SinkHelper tmp_SinkHelper = ((global::Rendario.XT.ViewServer.gen.IPatterningSettingsExEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        // Only sinks from add_OnUsedIonBeamCurrentTypeChanged hold this delegate;
                        // the first equal one is removed and the loop stops.
                        if (((tmp_SinkHelper.m_OnUsedIonBeamCurrentTypeChangedDelegate != null) && tmp_SinkHelper.m_OnUsedIonBeamCurrentTypeChangedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            // tmp_Count is the size before removal. 2 gives 2 and one sink keeps
                            // the connection alive; 1 gives 1 and the connection is released
                            // below.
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
        
        public void add_OnUpdatePatterningBeamCurrent(global::Rendario.XT.ViewServer.gen.IPatterningSettingsExEvents_OnUpdatePatterningBeamCurrentEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                global::Rendario.XT.ViewServer.gen.IPatterningSettingsExEvents_SinkHelper tmp_SinkHelper = new global::Rendario.XT.ViewServer.gen.IPatterningSettingsExEvents_SinkHelper();
                int tmp_dwCookie;
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                // Only this field is set, so this sink ignores OnUsedIonBeamCurrentTypeChanged.
                tmp_SinkHelper.m_OnUpdatePatterningBeamCurrentDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
        }
        
        public void remove_OnUpdatePatterningBeamCurrent(global::Rendario.XT.ViewServer.gen.IPatterningSettingsExEvents_OnUpdatePatterningBeamCurrentEventHandler handler)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    // Captured once; RemoveAt is followed by break on both paths, so the loop
                    // never reads a shifted or missing index.
                    int tmp_Count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < tmp_Count); 
                    i = (i + 1))
                    {
                        global::Rendario.XT.ViewServer.gen.IPatterningSettingsExEvents_SinkHelper tmp_SinkHelper = ((global::Rendario.XT.ViewServer.gen.IPatterningSettingsExEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmp_SinkHelper.m_OnUpdatePatterningBeamCurrentDelegate != null) && tmp_SinkHelper.m_OnUpdatePatterningBeamCurrentDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if ((tmp_Count > 1))
                            {
                                break;
                            }
                            // Reached only when the list held just this sink; nulling both fields
                            // makes the next add call Init.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        public IPatterningSettingsExEvents_EventProvider(object ConnectionPointContainerObj)
        {
            // Only stores the container, throwing InvalidCastException if the object does not
            // implement IConnectionPointContainer.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(ConnectionPointContainerObj));
        }
        
        public void Dispose()
        {
            // After Finalize, GC.SuppressFinalize keeps the runtime from finalizing this object on
            // collection.
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
