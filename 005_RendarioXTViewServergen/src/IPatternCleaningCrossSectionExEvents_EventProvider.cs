/*
 * Bridges .NET event subscriptions to a COM connection point. Each handler added for OnError,
 * OnApplicationChanged or OnStateChanged gets its own
 * IPatternCleaningCrossSectionExEvents_SinkHelper, which is advised on the connection point and
 * kept in m_aEventSinkHelpers with its cookie. Init looks the connection point up on the first
 * add. A remove unadvises one sink and, when it was the last, releases the connection point and
 * clears the list so the next add starts over. Every add and remove locks on the instance.
 */
namespace Rendario.XT.ViewServer.gen
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    
    
    internal sealed partial class IPatternCleaningCrossSectionExEvents_EventProvider : global::System.IDisposable, global::Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents_Event
    {
        
        /// <summary>
        /// Kept for the provider's lifetime so Init can reconnect after the last sink is removed.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// One sink per add call, in add order. It is null before Init and again after the last
        /// sink goes, and the remove methods test for that.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Non-null means connected: the add methods call Init while it is null, and it is cleared
        /// together with the list.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp_ConnectionPoint = null;
            // Interface ID handed to FindConnectionPoint to select which connection point of the
            // container is used.
            System.Guid tmp_uuidConnectionPoint = new System.Guid(new byte[] { 0x81, 0xC4, 0xC4, 0xF3, 0x76, 0xB4, 0x8D, 0x48, 0xB2, 0xEE, 0x9C, 0x76, 0xD, 0xD0, 0x75, 0x21 });
            // A failed lookup throws here before either field is set, so a later add simply
            // retries Init.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp_uuidConnectionPoint, out tmp_ConnectionPoint);
            m_ConnectionPoint = tmp_ConnectionPoint;
            // A fresh list, since the last remove drops the old one along with the connection
            // point.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_OnError(global::Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents_OnErrorEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // A new sink on every call, even for a handler already added. Adding the same
                // handler twice gives two sinks and two connections, and each remove undoes one.
                global::Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents_SinkHelper tmp_SinkHelper = new global::Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents_SinkHelper();
                int tmp_dwCookie;
                // Advise runs before the delegate is stored, so an event arriving in that gap
                // meets a null delegate and is dropped. If Advise throws, the sink never reaches
                // the list.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                tmp_SinkHelper.m_OnErrorDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
        }
        
        public void remove_OnError(global::Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents_OnErrorEventHandler handler)
        {
            lock (this)
            {
                // Null means not connected, so the call does nothing.
                if ((m_aEventSinkHelpers != null))
                {
                    int tmp_Count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < tmp_Count); 
                    i = (i + 1))
                    {
                        global::Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents_SinkHelper tmp_SinkHelper = ((global::Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        // Only sinks made by add_OnError hold this delegate. Equals compares
                        // target and method, and only the first match is removed even when the
                        // handler was added more than once.
                        if (((tmp_SinkHelper.m_OnErrorDelegate != null) && tmp_SinkHelper.m_OnErrorDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            // tmp_Count is the size before RemoveAt. With 3 sinks it is 3, two
                            // remain and the connection stays; with 1 it is 1, the list is now
                            // empty and the lines below disconnect fully.
                            if ((tmp_Count > 1))
                            {
                                break;
                            }
                            // Drops this wrapper's reference to the connection point; the nulled
                            // fields make the next add run Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        public void add_OnApplicationChanged(global::Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents_OnApplicationChangedEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                global::Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents_SinkHelper tmp_SinkHelper = new global::Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents_SinkHelper();
                int tmp_dwCookie;
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                // Only this field is set, so the sink forwards OnApplicationChanged and ignores
                // the other two events.
                tmp_SinkHelper.m_OnApplicationChangedDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
        }
        
        public void remove_OnApplicationChanged(global::Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents_OnApplicationChangedEventHandler handler)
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
                        global::Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents_SinkHelper tmp_SinkHelper = ((global::Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents_SinkHelper)(m_aEventSinkHelpers[i]));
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
        
        public void add_OnStateChanged(global::Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents_OnStateChangedEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                global::Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents_SinkHelper tmp_SinkHelper = new global::Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents_SinkHelper();
                int tmp_dwCookie;
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                tmp_SinkHelper.m_OnStateChangedDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
        }
        
        public void remove_OnStateChanged(global::Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents_OnStateChangedEventHandler handler)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    // The count is read once; every RemoveAt is followed by break, so the
                    // shortened list is never indexed.
                    int tmp_Count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < tmp_Count); 
                    i = (i + 1))
                    {
                        global::Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents_SinkHelper tmp_SinkHelper = ((global::Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmp_SinkHelper.m_OnStateChangedDelegate != null) && tmp_SinkHelper.m_OnStateChangedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if ((tmp_Count > 1))
                            {
                                break;
                            }
                            // Sinks of all three events share one list, so this runs only when no
                            // sink of any kind is left.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Only stores the container. The cast throws InvalidCastException if the object lacks
        /// IConnectionPointContainer, and nothing connects until the first add.
        /// </summary>
        public IPatternCleaningCrossSectionExEvents_EventProvider(object ConnectionPointContainerObj)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(ConnectionPointContainerObj));
        }
        
        public void Dispose()
        {
            // After Finalize, GC.SuppressFinalize tells the runtime not to call a finalizer for
            // this object when it is collected.
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
