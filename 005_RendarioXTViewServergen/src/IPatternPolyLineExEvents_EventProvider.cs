/*
 * Turns COM events from one connection point into .NET delegate calls. The provider wraps the
 * object passed to its constructor as a connection point container. Every handler added gets a new
 * sink helper that holds just that delegate and is advised on the connection point, with its
 * cookie saved. The event source calls the helper, which forwards the call only if its delegate
 * for that event is set. A remove finds the first helper with an equal delegate, unadvises it and
 * drops it, and releases the connection point when the list empties. The connection point and the
 * list are created lazily, and every add and remove runs under the provider's lock.
 */
namespace Rendario.XT.ViewServer.gen {
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    // Event sink helper class.
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPatternPolyLineExEvents_SinkHelper : IPatternPolyLineExEvents {
        
        /// <summary>
        /// Only one of the three delegate fields is filled per helper, by the add method that
        /// created it. The rest stay null.
        /// </summary>
        public IPatternPolyLineExEvents_OnErrorEventHandler m_OnErrorDelegate;
        
        public IPatternPolyLineExEvents_OnApplicationChangedEventHandler m_OnApplicationChangedDelegate;
        
        public IPatternPolyLineExEvents_OnStateChangedEventHandler m_OnStateChangedDelegate;
        
        /// <summary>
        /// Holds the Advise cookie for this helper's subscription, which remove later hands to
        /// Unadvise. It is zero before Advise.
        /// </summary>
        public int m_dwCookie;
        
        internal IPatternPolyLineExEvents_SinkHelper() {
            m_dwCookie = 0;
            m_OnErrorDelegate = null;
            m_OnApplicationChangedDelegate = null;
            m_OnStateChangedDelegate = null;
        }
        
        /// <summary>
        /// A null delegate here means the helper belongs to another event, and the call is silently
        /// dropped.
        /// </summary>
        public void OnError(int a) {
            if ((m_OnErrorDelegate != null)) {
                m_OnErrorDelegate(a);
            }
        }
        
        public void OnApplicationChanged(object a) {
            if ((m_OnApplicationChangedDelegate != null)) {
                m_OnApplicationChangedDelegate(a);
            }
        }
        
        public void OnStateChanged(Rendario.XT.Instrument.gen.enPatternState a) {
            if ((m_OnStateChangedDelegate != null)) {
                m_OnStateChangedDelegate(a);
            }
        }
    }
    
    // Event binder implementation.
    internal sealed partial class IPatternPolyLineExEvents_EventProvider : IPatternPolyLineExEvents_Event, IDisposable {
        
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one entry per registered handler. It is null both before the first add and after
        /// the last helper is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// A null value tells the add methods that Init has to run first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Called under the lock when no connection point is held. It asks the container for the
        /// connection point of the event interface with this IID and starts an empty list.
        /// </summary>
        private void Init() {
            IConnectionPoint pCP = null;
            Guid m_iid = new Guid(new byte[] {
                        191,
                        225,
                        98,
                        251,
                        206,
                        211,
                        239,
                        75,
                        177,
                        116,
                        75,
                        132,
                        225,
                        213,
                        21,
                        250});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref m_iid, out pCP);
            this.m_ConnectionPoint = pCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }
        
        public void add_OnError(IPatternPolyLineExEvents_OnErrorEventHandler handler) {
            // The lock makes this method wait for any other add or remove on the same provider,
            // because they all change the connection point and the list.
            lock(this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IPatternPolyLineExEvents_SinkHelper eventSinkHelper = new IPatternPolyLineExEvents_SinkHelper();
                int cookie;
                // Advise runs before the list is updated, so a failing Advise leaves no entry for
                // this handler.
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // Because this is set after Advise, a callback that arrives first sees a null
                // delegate and is dropped.
                eventSinkHelper.m_OnErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }
        
        /// <summary>
        /// Removes at most one subscription, the first helper whose OnError delegate equals the
        /// handler. It does nothing if no add has happened or no helper matches.
        /// </summary>
        public void remove_OnError(IPatternPolyLineExEvents_OnErrorEventHandler handler) {
            lock(this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int i = 0;
                    // The count is taken before RemoveAt. For example, with two helpers the count
                    // is 2, so removing one keeps the connection point. With one helper the count
                    // is 1, so the connection point is released and both fields go back to null.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (; (i < count); i = (i + 1)) {
                        IPatternPolyLineExEvents_SinkHelper eventSinkHelper = ((IPatternPolyLineExEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((eventSinkHelper.m_OnErrorDelegate != null) 
                                    && eventSinkHelper.m_OnErrorDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((count == 1)) {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Leaving the loop at once means the shifted list is never indexed
                            // with the old count. Duplicate handlers come off one per call.
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Same steps as add_OnError, but the handler is stored as the application-changed
        /// delegate.
        /// </summary>
        public void add_OnApplicationChanged(IPatternPolyLineExEvents_OnApplicationChangedEventHandler handler) {
            lock(this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IPatternPolyLineExEvents_SinkHelper eventSinkHelper = new IPatternPolyLineExEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnApplicationChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }
        
        /// <summary>
        /// Only the application-changed delegate is compared, so an equal handler registered for
        /// another event stays advised.
        /// </summary>
        public void remove_OnApplicationChanged(IPatternPolyLineExEvents_OnApplicationChangedEventHandler handler) {
            lock(this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int i = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    for (; (i < count); i = (i + 1)) {
                        IPatternPolyLineExEvents_SinkHelper eventSinkHelper = ((IPatternPolyLineExEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((eventSinkHelper.m_OnApplicationChangedDelegate != null) 
                                    && eventSinkHelper.m_OnApplicationChangedDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((count == 1)) {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Same steps as add_OnError, but the handler is stored as the state-changed delegate.
        /// </summary>
        public void add_OnStateChanged(IPatternPolyLineExEvents_OnStateChangedEventHandler handler) {
            lock(this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IPatternPolyLineExEvents_SinkHelper eventSinkHelper = new IPatternPolyLineExEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnStateChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }
        
        /// <summary>
        /// Same search and teardown as remove_OnError, keyed on the state-changed delegate.
        /// </summary>
        public void remove_OnStateChanged(IPatternPolyLineExEvents_OnStateChangedEventHandler handler) {
            lock(this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int i = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    for (; (i < count); i = (i + 1)) {
                        IPatternPolyLineExEvents_SinkHelper eventSinkHelper = ((IPatternPolyLineExEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((eventSinkHelper.m_OnStateChangedDelegate != null) 
                                    && eventSinkHelper.m_OnStateChangedDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((count == 1)) {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if the object is not a connection point container.
        /// Nothing else happens until the first add.
        /// </summary>
        public IPatternPolyLineExEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        // Call this function when the client is destroyed.
        public void Dispose() {
            // The GC.SuppressFinalize call that follows keeps the runtime from invoking the
            // finalizer again later.
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
