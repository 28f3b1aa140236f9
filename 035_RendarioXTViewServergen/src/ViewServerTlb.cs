/*
 * Connects COM connection-point events to .NET delegates for seven event interfaces. Each
 * EventProvider wraps an object cast to IConnectionPointContainer and looks up its connection
 * point lazily on the first add. For every handler added, it creates a separate SinkHelper, passes
 * it to Advise, keeps the returned cookie in the sink and keeps the sink in an ArrayList. When the
 * COM source calls a sink method, the sink forwards the arguments to its stored delegate. Remove
 * finds the first sink whose delegate equals the handler, calls Unadvise with its cookie, and
 * releases the connection point when the list held a single sink; adds and removes on one provider
 * are serialized by locking the provider itself.
 */
namespace Rendario.XT.ViewServer.gen {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    
    
    /// <summary>
    /// Object handed to COM as the event sink. ClassInterfaceType.None exposes only the
    /// IDetectorTypeEvents interface it implements, and FHidden marks it hidden in the type
    /// library. One instance exists per handler added through the provider, holding that handler
    /// and the cookie of its own advise connection.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IDetectorTypeEvents_SinkHelper : IDetectorTypeEvents {
        
        /// <summary>
        /// Handler run when the COM source fires the event; the provider assigns it right after
        /// Advise returns, so it is null until then.
        /// </summary>
        public IDetectorTypeEvents_OnActiveDetectorModeChangedEventHandler m_OnActiveDetectorModeChangedDelegate;
        
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise; the provider passes it to Unadvise to detach
        /// exactly this sink and no other.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        ///OnActiveDetectorModeChanged Method
        ///</summary>
        public void OnActiveDetectorModeChanged() {
            // The null check lets a call that arrives before the delegate is assigned do nothing
            // instead of throwing NullReferenceException back into COM.
            if ((this.m_OnActiveDetectorModeChangedDelegate != null)) {
                this.m_OnActiveDetectorModeChangedDelegate();
            }
        }
        
        /// <summary>
        /// Internal, so only this assembly's providers create sinks; the assignments restate the
        /// field defaults.
        /// </summary>
        internal IDetectorTypeEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnActiveDetectorModeChangedDelegate = null;
        }
    }
    
    /// <summary>
    /// Implements the add/remove pair of IDetectorTypeEvents_Event over a COM connection point. The
    /// container is set at construction; the connection point and the sink list are created
    /// together by Init and set back to null together when the last sink is removed, so the
    /// provider can go through several attach and teardown cycles.
    /// </summary>
    internal sealed class IDetectorTypeEvents_EventProvider : IDetectorTypeEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Set once by the constructor and reused each time Init runs again after a teardown.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Sinks currently advised, in the order they were added; null before the first add and
        /// after the last removal, which remove treats as nothing to do.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null doubles as the not-yet-initialized flag that add checks before advising.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Asks the container for the connection point matching the IID and starts an empty sink
        /// list. With the ComTypes declaration a failing HRESULT surfaces as an exception, in which
        /// case neither field is assigned and the next add retries.
        /// </summary>
        private void Init() {
            IConnectionPoint tmpConnectionPoint = null;
            // IID of the outgoing interface, given as 16 raw bytes in the layout the Guid(byte[])
            // constructor reads; changing any byte makes FindConnectionPoint look up a different
            // interface.
            System.Guid tmpIID = new System.Guid(new byte[] {
                        236,
                        10,
                        201,
                        226,
                        211,
                        224,
                        93,
                        64,
                        164,
                        24,
                        214,
                        114,
                        217,
                        61,
                        238,
                        156});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            // No sink is lost by replacing the list: Init runs only while m_ConnectionPoint is
            // null, and the code here nulls the list in the same step that nulls the connection
            // point.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Each call advises a new sink, so adding the same handler twice creates two connections
        /// and the handler runs twice per event until it is removed twice.
        /// </summary>
        public void add_OnActiveDetectorModeChanged(IDetectorTypeEvents_OnActiveDetectorModeChangedEventHandler eventHandler) {
            // Locks on the provider instance so that concurrent adds and removes cannot interleave
            // Init, Advise and list updates; the finally block releases the lock even when Init or
            // Advise throws.
            System.Threading.Monitor.Enter(this);
            try {
                // True on the first add and on the first add after the last removal; this is where
                // the connection-point lookup happens.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IDetectorTypeEvents_SinkHelper aEventSinkHelper = new IDetectorTypeEvents_SinkHelper();
                int iCookie = 0;
                // Advise gives the sink to the COM source and returns the cookie; if it throws,
                // the sink is neither stored nor given the handler.
                this.m_ConnectionPoint.Advise(aEventSinkHelper, out iCookie);
                aEventSinkHelper.m_dwCookie = iCookie;
                aEventSinkHelper.m_OnActiveDetectorModeChangedDelegate = eventHandler;
                // Storing the sink lets remove find it by handler and recover its cookie for
                // Unadvise.
                this.m_aEventSinkHelpers.Add(aEventSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Scans the sinks in order and detaches only the first whose delegate equals the handler.
        /// Delegate Equals compares target and method, so a separately created delegate for the
        /// same method matches too. A handler that was never added, or a call made when no list
        /// exists, changes nothing.
        /// </summary>
        public void remove_OnActiveDetectorModeChanged(IDetectorTypeEvents_OnActiveDetectorModeChangedEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    // Count is read before any removal, so it includes the sink about to be
                    // removed; the check below relies on that.
                    int iEventCount = this.m_aEventSinkHelpers.Count;
                    int iEventCounter;
                    for (iEventCounter = 0; (iEventCounter < iEventCount); iEventCounter = (iEventCounter + 1)) {
                        IDetectorTypeEvents_SinkHelper aEventSinkHelper = ((IDetectorTypeEvents_SinkHelper)(this.m_aEventSinkHelpers[iEventCounter]));
                        if (((aEventSinkHelper.m_OnActiveDetectorModeChangedDelegate != null) 
                                    && aEventSinkHelper.m_OnActiveDetectorModeChangedDelegate.Equals(eventHandler))) {
                            // Removing while iterating causes no skipped index, because every path
                            // after a match leaves the loop at once.
                            this.m_aEventSinkHelpers.RemoveAt(iEventCounter);
                            this.m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);
                            // Other sinks remain, so the connection point stays in use. Example:
                            // with 3 sinks iEventCount is 3; one is removed and unadvised, 2 stay
                            // advised and the fields are untouched.
                            if ((iEventCount > 1)) {
                                break;
                            }
                            // Reached only when iEventCount was 1, so the list is now empty. The
                            // wrapper's reference to the connection point is released and both
                            // fields are nulled, which makes the next add run Init again.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if container does not implement
        /// IConnectionPointContainer; no connection point is looked up until the first add.
        /// </summary>
        public IDetectorTypeEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Only suppresses finalization; sinks stay advised until their handlers go through
        /// remove_OnActiveDetectorModeChanged.
        /// </summary>
        public void Dispose() {
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// COM-visible sink for IViewEvents; the provider below creates one per OnDatasourceAdded
    /// handler, and COM sees only the implemented interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IViewEvents_SinkHelper : IViewEvents {
        
        /// <summary>
        /// Stays null until the provider assigns it after Advise; remove matches handlers against
        /// this field.
        /// </summary>
        public IViewEvents_OnDatasourceAddedEventHandler m_OnDatasourceAddedDelegate;
        
        /// <summary>
        /// Cookie for this sink's own advise connection, consumed by Unadvise during removal.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        ///OnDatasourceAdded Method
        ///</summary>
        public void OnDatasourceAdded(string bstrName, enDataSourceType dataSourceType) {
            // The name string and the source-type value are forwarded unchanged; with no delegate
            // the call returns without effect.
            if ((this.m_OnDatasourceAddedDelegate != null)) {
                this.m_OnDatasourceAddedDelegate(bstrName, dataSourceType);
            }
        }
        
        /// <summary>
        /// Created only by the provider in this assembly; the values restate the defaults.
        /// </summary>
        internal IViewEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnDatasourceAddedDelegate = null;
        }
    }
    
    /// <summary>
    /// Same connection-point cycle as the other providers, applied to IViewEvents: lookup on first
    /// add, one sink and cookie per handler, teardown when the single remaining sink is removed.
    /// </summary>
    internal sealed class IViewEvents_EventProvider : IViewEvents_Event, System.IDisposable {
        
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Runs on the first add and again after each full teardown; it assigns m_ConnectionPoint
        /// and a fresh empty list.
        /// </summary>
        private void Init() {
            IConnectionPoint tmpConnectionPoint = null;
            // Raw 16-byte IID used to select the connection point this provider advises sinks on.
            System.Guid tmpIID = new System.Guid(new byte[] {
                        244,
                        95,
                        172,
                        70,
                        173,
                        16,
                        56,
                        69,
                        131,
                        80,
                        221,
                        68,
                        145,
                        222,
                        227,
                        204});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Each handler gets its own sink, so the same delegate added twice is advised twice.
        /// </summary>
        public void add_OnDatasourceAdded(IViewEvents_OnDatasourceAddedEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                // Init is needed when no connection exists yet, including after the last handler
                // was removed.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IViewEvents_SinkHelper aEventSinkHelper = new IViewEvents_SinkHelper();
                int iCookie = 0;
                // If Advise throws, the lock is released by the finally block and the list is
                // unchanged.
                this.m_ConnectionPoint.Advise(aEventSinkHelper, out iCookie);
                aEventSinkHelper.m_dwCookie = iCookie;
                aEventSinkHelper.m_OnDatasourceAddedDelegate = eventHandler;
                // Only listed sinks can be found and unadvised later.
                this.m_aEventSinkHelpers.Add(aEventSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Detaches at most one sink per call, the first with an equal delegate; a second copy of
        /// the same handler needs a second call.
        /// </summary>
        public void remove_OnDatasourceAdded(IViewEvents_OnDatasourceAddedEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    // Pre-removal count, compared against 1 to decide whether the connection point
                    // is still needed.
                    int iEventCount = this.m_aEventSinkHelpers.Count;
                    int iEventCounter;
                    for (iEventCounter = 0; (iEventCounter < iEventCount); iEventCounter = (iEventCounter + 1)) {
                        IViewEvents_SinkHelper aEventSinkHelper = ((IViewEvents_SinkHelper)(this.m_aEventSinkHelpers[iEventCounter]));
                        if (((aEventSinkHelper.m_OnDatasourceAddedDelegate != null) 
                                    && aEventSinkHelper.m_OnDatasourceAddedDelegate.Equals(eventHandler))) {
                            this.m_aEventSinkHelpers.RemoveAt(iEventCounter);
                            this.m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);
                            // Break keeps the connection point when other sinks remain; for
                            // example, 2 sinks before removal leaves 1 still advised.
                            if ((iEventCount > 1)) {
                                break;
                            }
                            // Last sink gone: the connection point reference is released and both
                            // fields reset, so remove becomes a no-op and add re-runs Init.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Keeps the container for later lookups; an object without IConnectionPointContainer fails
        /// here with InvalidCastException.
        /// </summary>
        public IViewEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Suppresses finalization and does nothing else; advised sinks are detached only by the
        /// remove method.
        /// </summary>
        public void Dispose() {
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// COM-visible sink for IBeam3Events carrying one OnIsInLegacyModeChanged handler and its
    /// cookie.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IBeam3Events_SinkHelper : IBeam3Events {
        
        /// <summary>
        /// Assigned by the provider after Advise; null until then and compared by remove.
        /// </summary>
        public IBeam3Events_OnIsInLegacyModeChangedEventHandler m_OnIsInLegacyModeChangedDelegate;
        
        /// <summary>
        /// Identifies this sink's advise connection for Unadvise.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        ///OnIsInLegacyModeChanged Method
        ///</summary>
        public void OnIsInLegacyModeChanged(bool isInLegacyMode) {
            // Passes the bool from the COM call straight to the handler; without a handler the
            // notification is dropped.
            if ((this.m_OnIsInLegacyModeChangedDelegate != null)) {
                this.m_OnIsInLegacyModeChangedDelegate(isInLegacyMode);
            }
        }
        
        /// <summary>
        /// Only providers in this assembly construct sinks.
        /// </summary>
        internal IBeam3Events_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnIsInLegacyModeChangedDelegate = null;
        }
    }
    
    /// <summary>
    /// Provider for IBeam3Events, following the same lookup, advise and teardown cycle as the other
    /// providers.
    /// </summary>
    internal sealed class IBeam3Events_EventProvider : IBeam3Events_Event, System.IDisposable {
        
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point and starts an empty list; an exception here leaves both
        /// fields as they were.
        /// </summary>
        private void Init() {
            IConnectionPoint tmpConnectionPoint = null;
            // Raw 16-byte IID passed to FindConnectionPoint.
            System.Guid tmpIID = new System.Guid(new byte[] {
                        124,
                        208,
                        242,
                        99,
                        251,
                        26,
                        218,
                        77,
                        146,
                        86,
                        167,
                        198,
                        170,
                        232,
                        253,
                        25});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// One new sink per call, even for a delegate already added.
        /// </summary>
        public void add_OnIsInLegacyModeChanged(IBeam3Events_OnIsInLegacyModeChangedEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                // Lazy lookup: the container is queried only when a handler actually needs the
                // connection.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IBeam3Events_SinkHelper aEventSinkHelper = new IBeam3Events_SinkHelper();
                int iCookie = 0;
                // The cookie written here is what remove later passes to Unadvise.
                this.m_ConnectionPoint.Advise(aEventSinkHelper, out iCookie);
                aEventSinkHelper.m_dwCookie = iCookie;
                aEventSinkHelper.m_OnIsInLegacyModeChangedDelegate = eventHandler;
                // Adding to the list happens only after Advise succeeds, so every listed sink has
                // a valid cookie.
                this.m_aEventSinkHelpers.Add(aEventSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first sink whose delegate equals the handler and unadvises it; with no match
        /// or no list, nothing happens.
        /// </summary>
        public void remove_OnIsInLegacyModeChanged(IBeam3Events_OnIsInLegacyModeChangedEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    // Includes the sink being removed, so a value of 1 means the list becomes
                    // empty.
                    int iEventCount = this.m_aEventSinkHelpers.Count;
                    int iEventCounter;
                    for (iEventCounter = 0; (iEventCounter < iEventCount); iEventCounter = (iEventCounter + 1)) {
                        IBeam3Events_SinkHelper aEventSinkHelper = ((IBeam3Events_SinkHelper)(this.m_aEventSinkHelpers[iEventCounter]));
                        if (((aEventSinkHelper.m_OnIsInLegacyModeChangedDelegate != null) 
                                    && aEventSinkHelper.m_OnIsInLegacyModeChangedDelegate.Equals(eventHandler))) {
                            this.m_aEventSinkHelpers.RemoveAt(iEventCounter);
                            this.m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);
                            // Other sinks still need the connection point, so it is kept.
                            if ((iEventCount > 1)) {
                                break;
                            }
                            // No sinks remain: the connection point reference is released and the
                            // fields nulled, putting the provider back in its pre-add state.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cast fails with InvalidCastException for a container lacking
        /// IConnectionPointContainer.
        /// </summary>
        public IBeam3Events_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Only suppresses finalization; remove is what unadvises sinks.
        /// </summary>
        public void Dispose() {
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// COM-visible sink for IBeamEvents; each instance holds one OnActiveDetectorListChanged
    /// handler and its cookie.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IBeamEvents_SinkHelper : IBeamEvents {
        
        /// <summary>
        /// Null until the provider assigns it after Advise.
        /// </summary>
        public IBeamEvents_OnActiveDetectorListChangedEventHandler m_OnActiveDetectorListChangedDelegate;
        
        /// <summary>
        /// Cookie that Unadvise uses to detach this sink alone.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        ///OnActiveDetectorListChanged Method
        ///</summary>
        public void OnActiveDetectorListChanged() {
            // Parameterless notification; ignored when no handler is set.
            if ((this.m_OnActiveDetectorListChangedDelegate != null)) {
                this.m_OnActiveDetectorListChangedDelegate();
            }
        }
        
        /// <summary>
        /// Constructed only by the provider in this assembly.
        /// </summary>
        internal IBeamEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnActiveDetectorListChangedDelegate = null;
        }
    }
    
    /// <summary>
    /// Provider for IBeamEvents using the shared pattern of lazy lookup, one sink per handler and
    /// teardown on the last removal.
    /// </summary>
    internal sealed class IBeamEvents_EventProvider : IBeamEvents_Event, System.IDisposable {
        
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Fetches the connection point for the IID below and resets the sink list.
        /// </summary>
        private void Init() {
            IConnectionPoint tmpConnectionPoint = null;
            // Raw 16-byte IID selecting the connection point.
            System.Guid tmpIID = new System.Guid(new byte[] {
                        158,
                        169,
                        142,
                        139,
                        2,
                        125,
                        75,
                        64,
                        185,
                        249,
                        69,
                        144,
                        81,
                        65,
                        168,
                        3});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Adding a handler advises a new sink; duplicates are not merged.
        /// </summary>
        public void add_OnActiveDetectorListChanged(IBeamEvents_OnActiveDetectorListChangedEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                // Covers both the first use and reuse after a full teardown.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IBeamEvents_SinkHelper aEventSinkHelper = new IBeamEvents_SinkHelper();
                int iCookie = 0;
                // A throw here leaves the list unchanged and the lock released by the finally
                // block.
                this.m_ConnectionPoint.Advise(aEventSinkHelper, out iCookie);
                aEventSinkHelper.m_dwCookie = iCookie;
                aEventSinkHelper.m_OnActiveDetectorListChangedDelegate = eventHandler;
                // The listed sink is what removal searches.
                this.m_aEventSinkHelpers.Add(aEventSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Use this to remove the event handler.
        /// </summary>
        public void remove_OnActiveDetectorListChanged(IBeamEvents_OnActiveDetectorListChangedEventHandler eventHandler) {
            // Same lock as add, so a removal never observes a half-finished add.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    // Count before removal; equal to 1 only when the matched sink is the last one.
                    int iEventCount = this.m_aEventSinkHelpers.Count;
                    int iEventCounter;
                    for (iEventCounter = 0; (iEventCounter < iEventCount); iEventCounter = (iEventCounter + 1)) {
                        IBeamEvents_SinkHelper aEventSinkHelper = ((IBeamEvents_SinkHelper)(this.m_aEventSinkHelpers[iEventCounter]));
                        if (((aEventSinkHelper.m_OnActiveDetectorListChangedDelegate != null) 
                                    && aEventSinkHelper.m_OnActiveDetectorListChangedDelegate.Equals(eventHandler))) {
                            this.m_aEventSinkHelpers.RemoveAt(iEventCounter);
                            this.m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);
                            // Keeps the connection point while other handlers remain advised.
                            if ((iEventCount > 1)) {
                                break;
                            }
                            // Last handler removed: the reference is released and the state reset
                            // so that the next add re-initializes.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// InvalidCastException is thrown here if container does not implement
        /// IConnectionPointContainer.
        /// </summary>
        public IBeamEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Only suppresses finalization; no Unadvise happens here.
        /// </summary>
        public void Dispose() {
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Sink for IViewServerEvents with a slot for each of its two events; each instance created by
    /// the provider fills exactly one slot and leaves the other null.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IViewServerEvents_SinkHelper : IViewServerEvents {
        
        /// <summary>
        /// Set only for sinks created by add_OnViewCreated.
        /// </summary>
        public IViewServerEvents_OnViewCreatedEventHandler m_OnViewCreatedDelegate;
        
        /// <summary>
        /// Set only for sinks created by add_OnActiveViewChanged.
        /// </summary>
        public IViewServerEvents_OnActiveViewChangedEventHandler m_OnActiveViewChangedDelegate;
        
        /// <summary>
        /// One cookie per sink, because each handler gets its own advise connection even though
        /// both events share one connection point.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        ///OnViewCreated Method
        ///</summary>
        public void OnViewCreated(string bstrName) {
            // The COM source calls this on every advised sink, but only sinks created for
            // OnViewCreated have a delegate here; the others ignore the call.
            if ((this.m_OnViewCreatedDelegate != null)) {
                this.m_OnViewCreatedDelegate(bstrName);
            }
        }
        
        /// <summary>
        ///OnActiveViewChanged Method
        ///</summary>
        public void OnActiveViewChanged(string bstrNewActiveView) {
            // Likewise, only sinks holding an OnActiveViewChanged handler act; the rest return
            // without effect.
            if ((this.m_OnActiveViewChangedDelegate != null)) {
                this.m_OnActiveViewChangedDelegate(bstrNewActiveView);
            }
        }
        
        /// <summary>
        /// Both delegate slots start null; the provider fills one after Advise.
        /// </summary>
        internal IViewServerEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnViewCreatedDelegate = null;
            this.m_OnActiveViewChangedDelegate = null;
        }
    }
    
    /// <summary>
    /// Provider for two events that share one connection point and one sink list. Teardown depends
    /// on the total sink count across both events, not per event.
    /// </summary>
    internal sealed class IViewServerEvents_EventProvider : IViewServerEvents_Event, System.IDisposable {
        
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Called by either add method when no connection point exists; both events then use the
        /// same point.
        /// </summary>
        private void Init() {
            IConnectionPoint tmpConnectionPoint = null;
            // Raw 16-byte IID for the shared connection point.
            System.Guid tmpIID = new System.Guid(new byte[] {
                        19,
                        200,
                        144,
                        248,
                        235,
                        52,
                        11,
                        72,
                        175,
                        105,
                        125,
                        199,
                        91,
                        85,
                        169,
                        149});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Creates a sink whose only delegate is the OnViewCreated handler.
        /// </summary>
        public void add_OnViewCreated(IViewServerEvents_OnViewCreatedEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                // Either add method may trigger the lookup; whichever runs first does it.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IViewServerEvents_SinkHelper aEventSinkHelper = new IViewServerEvents_SinkHelper();
                int iCookie = 0;
                // Advises the sink on the shared point; the cookie is specific to this sink.
                this.m_ConnectionPoint.Advise(aEventSinkHelper, out iCookie);
                aEventSinkHelper.m_dwCookie = iCookie;
                aEventSinkHelper.m_OnViewCreatedDelegate = eventHandler;
                // Goes into the same list as OnActiveViewChanged sinks.
                this.m_aEventSinkHelpers.Add(aEventSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///remove_OnViewCreated Method
        ///</summary>
        public void remove_OnViewCreated(IViewServerEvents_OnViewCreatedEventHandler eventHandler) {
            // Serialized with every add and remove on this provider.
            System.Threading.Monitor.Enter(this);
            try {
                // Null only when no sink of either kind is advised.
                if ((this.m_aEventSinkHelpers != null)) {
                    // Counts sinks of both events. Example: one OnViewCreated sink plus two
                    // OnActiveViewChanged sinks gives 3, so removing the OnViewCreated handler
                    // keeps the connection point.
                    int iEventCount = this.m_aEventSinkHelpers.Count;
                    int iEventCounter;
                    for (iEventCounter = 0; (iEventCounter < iEventCount); iEventCounter = (iEventCounter + 1)) {
                        IViewServerEvents_SinkHelper aEventSinkHelper = ((IViewServerEvents_SinkHelper)(this.m_aEventSinkHelpers[iEventCounter]));
                        // The null check skips sinks made for the other event, whose OnViewCreated
                        // slot is empty.
                        if (((aEventSinkHelper.m_OnViewCreatedDelegate != null) 
                                    && aEventSinkHelper.m_OnViewCreatedDelegate.Equals(eventHandler))) {
                            this.m_aEventSinkHelpers.RemoveAt(iEventCounter);
                            this.m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);
                            // Sinks remain, possibly only for OnActiveViewChanged, so the shared
                            // connection point stays.
                            if ((iEventCount > 1)) {
                                break;
                            }
                            // The list held only this sink: the shared connection point is
                            // released and both fields reset.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///add_OnActiveViewChanged Method
        ///</summary>
        public void add_OnActiveViewChanged(IViewServerEvents_OnActiveViewChangedEventHandler eventHandler) {
            // Serialized with the other add and remove methods through the same lock.
            System.Threading.Monitor.Enter(this);
            try {
                // Shares the lookup with add_OnViewCreated; no second connection point is created.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IViewServerEvents_SinkHelper aEventSinkHelper = new IViewServerEvents_SinkHelper();
                int iCookie = 0;
                // A separate advise connection, even if an OnViewCreated sink already exists.
                this.m_ConnectionPoint.Advise(aEventSinkHelper, out iCookie);
                aEventSinkHelper.m_dwCookie = iCookie;
                aEventSinkHelper.m_OnActiveViewChangedDelegate = eventHandler;
                // Mixed into the shared list alongside OnViewCreated sinks.
                this.m_aEventSinkHelpers.Add(aEventSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///remove_OnActiveViewChanged Method
        ///</summary>
        public void remove_OnActiveViewChanged(IViewServerEvents_OnActiveViewChangedEventHandler eventHandler) {
            // Same lock, so the shared list is never changed by two callers at once.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    // Total across both events, so teardown waits until no sink of either kind
                    // remains.
                    int iEventCount = this.m_aEventSinkHelpers.Count;
                    int iEventCounter;
                    for (iEventCounter = 0; (iEventCounter < iEventCount); iEventCounter = (iEventCounter + 1)) {
                        IViewServerEvents_SinkHelper aEventSinkHelper = ((IViewServerEvents_SinkHelper)(this.m_aEventSinkHelpers[iEventCounter]));
                        // Sinks created for OnViewCreated have this slot null and are skipped.
                        if (((aEventSinkHelper.m_OnActiveViewChangedDelegate != null) 
                                    && aEventSinkHelper.m_OnActiveViewChangedDelegate.Equals(eventHandler))) {
                            this.m_aEventSinkHelpers.RemoveAt(iEventCounter);
                            this.m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);
                            // Other sinks of either event still use the connection point.
                            if ((iEventCount > 1)) {
                                break;
                            }
                            // This was the only sink of any kind, so the shared point is released.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Stores the container for both events; InvalidCastException results if it lacks
        /// IConnectionPointContainer.
        /// </summary>
        public IViewServerEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Only suppresses finalization; sinks of both events remain advised until removed.
        /// </summary>
        public void Dispose() {
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    ///DetectorListEvents provides notification of events on the DetectorList
    ///</summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IDetectorListEvents_SinkHelper : IDetectorListEvents {
        
        /// <summary>
        /// Handler forwarded to by this IDetectorListEvents sink; null until the provider assigns
        /// it after Advise, and compared by remove.
        /// </summary>
        public IDetectorListEvents_OnActiveDetectorTypeChangedEventHandler m_OnActiveDetectorTypeChangedDelegate;
        
        /// <summary>
        /// Cookie for Unadvise, unique to this sink's connection.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        ///OnActiveDetectorTypeChanged Method
        ///</summary>
        public void OnActiveDetectorTypeChanged() {
            // No handler means the notification is ignored.
            if ((this.m_OnActiveDetectorTypeChangedDelegate != null)) {
                this.m_OnActiveDetectorTypeChangedDelegate();
            }
        }
        
        /// <summary>
        /// Built only by the provider in this assembly.
        /// </summary>
        internal IDetectorListEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnActiveDetectorTypeChangedDelegate = null;
        }
    }
    
    /// <summary>
    /// Provider for IDetectorListEvents using the same lazy lookup, per-handler sinks and last-sink
    /// teardown.
    /// </summary>
    internal sealed class IDetectorListEvents_EventProvider : IDetectorListEvents_Event, System.IDisposable {
        
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Re-runs after each full teardown to get a fresh connection point and list.
        /// </summary>
        private void Init() {
            IConnectionPoint tmpConnectionPoint = null;
            // Raw 16-byte IID for FindConnectionPoint.
            System.Guid tmpIID = new System.Guid(new byte[] {
                        55,
                        237,
                        28,
                        74,
                        100,
                        178,
                        155,
                        73,
                        146,
                        17,
                        248,
                        148,
                        228,
                        43,
                        248,
                        56});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Every call advises a new sink, even for a delegate already added.
        /// </summary>
        public void add_OnActiveDetectorTypeChanged(IDetectorListEvents_OnActiveDetectorTypeChangedEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                // The connection point is fetched only when first needed.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IDetectorListEvents_SinkHelper aEventSinkHelper = new IDetectorListEvents_SinkHelper();
                int iCookie = 0;
                // Cookie returned here is kept for later Unadvise.
                this.m_ConnectionPoint.Advise(aEventSinkHelper, out iCookie);
                aEventSinkHelper.m_dwCookie = iCookie;
                aEventSinkHelper.m_OnActiveDetectorTypeChangedDelegate = eventHandler;
                // Listed only after Advise succeeded.
                this.m_aEventSinkHelpers.Add(aEventSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unadvises the first sink with an equal delegate; unknown handlers are ignored.
        /// </summary>
        public void remove_OnActiveDetectorTypeChanged(IDetectorListEvents_OnActiveDetectorTypeChangedEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    // A value of 1 means the match is the last sink.
                    int iEventCount = this.m_aEventSinkHelpers.Count;
                    int iEventCounter;
                    for (iEventCounter = 0; (iEventCounter < iEventCount); iEventCounter = (iEventCounter + 1)) {
                        IDetectorListEvents_SinkHelper aEventSinkHelper = ((IDetectorListEvents_SinkHelper)(this.m_aEventSinkHelpers[iEventCounter]));
                        if (((aEventSinkHelper.m_OnActiveDetectorTypeChangedDelegate != null) 
                                    && aEventSinkHelper.m_OnActiveDetectorTypeChangedDelegate.Equals(eventHandler))) {
                            this.m_aEventSinkHelpers.RemoveAt(iEventCounter);
                            this.m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);
                            // Connection point retained for the remaining sinks.
                            if ((iEventCount > 1)) {
                                break;
                            }
                            // Nothing left advised: the reference is released and the fields reset
                            // for a later Init.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Throws InvalidCastException if container is not an IConnectionPointContainer.
        /// </summary>
        public IDetectorListEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Only suppresses finalization; no connection is detached.
        /// </summary>
        public void Dispose() {
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// COM-visible sink for IDetectorModeEvents holding one OnActiveDetectorChanged handler and its
    /// cookie.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IDetectorModeEvents_SinkHelper : IDetectorModeEvents {
        
        /// <summary>
        /// Assigned after Advise and used by remove to find this sink.
        /// </summary>
        public IDetectorModeEvents_OnActiveDetectorChangedEventHandler m_OnActiveDetectorChangedDelegate;
        
        /// <summary>
        /// Identifies this sink to Unadvise.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        ///OnActiveDetectorChanged Method
        ///</summary>
        public void OnActiveDetectorChanged() {
            // Parameterless notification, dropped when no handler is set.
            if ((this.m_OnActiveDetectorChangedDelegate != null)) {
                this.m_OnActiveDetectorChangedDelegate();
            }
        }
        
        /// <summary>
        /// Constructed only by the provider below.
        /// </summary>
        internal IDetectorModeEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnActiveDetectorChangedDelegate = null;
        }
    }
    
    /// <summary>
    /// Provider for IDetectorModeEvents following the same attach and teardown cycle as the others.
    /// </summary>
    internal sealed class IDetectorModeEvents_EventProvider : IDetectorModeEvents_Event, System.IDisposable {
        
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point and resets the list; runs whenever m_ConnectionPoint is
        /// null at add time.
        /// </summary>
        private void Init() {
            IConnectionPoint tmpConnectionPoint = null;
            // Raw 16-byte IID for the lookup.
            System.Guid tmpIID = new System.Guid(new byte[] {
                        6,
                        4,
                        253,
                        47,
                        173,
                        213,
                        73,
                        77,
                        177,
                        157,
                        86,
                        119,
                        85,
                        107,
                        34,
                        123});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// One sink per call; adding a handler twice makes it run twice.
        /// </summary>
        public void add_OnActiveDetectorChanged(IDetectorModeEvents_OnActiveDetectorChangedEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                // Lazy lookup on first use or after a teardown.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IDetectorModeEvents_SinkHelper aEventSinkHelper = new IDetectorModeEvents_SinkHelper();
                int iCookie = 0;
                // A failing Advise leaves the list unchanged.
                this.m_ConnectionPoint.Advise(aEventSinkHelper, out iCookie);
                aEventSinkHelper.m_dwCookie = iCookie;
                aEventSinkHelper.m_OnActiveDetectorChangedDelegate = eventHandler;
                // Only sinks in the list can be unadvised later.
                this.m_aEventSinkHelpers.Add(aEventSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes only the first sink with an equal delegate; a duplicate needs another call.
        /// </summary>
        public void remove_OnActiveDetectorChanged(IDetectorModeEvents_OnActiveDetectorChangedEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    // Pre-removal count used for the teardown decision.
                    int iEventCount = this.m_aEventSinkHelpers.Count;
                    int iEventCounter;
                    for (iEventCounter = 0; (iEventCounter < iEventCount); iEventCounter = (iEventCounter + 1)) {
                        IDetectorModeEvents_SinkHelper aEventSinkHelper = ((IDetectorModeEvents_SinkHelper)(this.m_aEventSinkHelpers[iEventCounter]));
                        if (((aEventSinkHelper.m_OnActiveDetectorChangedDelegate != null) 
                                    && aEventSinkHelper.m_OnActiveDetectorChangedDelegate.Equals(eventHandler))) {
                            this.m_aEventSinkHelpers.RemoveAt(iEventCounter);
                            this.m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);
                            // Other handlers remain, so the connection point is kept.
                            if ((iEventCount > 1)) {
                                break;
                            }
                            // Last sink removed: the reference is released and the provider
                            // returns to its pre-add state.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// InvalidCastException is thrown here for a container without IConnectionPointContainer.
        /// </summary>
        public IDetectorModeEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Only suppresses finalization; advised sinks are detached solely by
        /// remove_OnActiveDetectorChanged.
        /// </summary>
        public void Dispose() {
            System.GC.SuppressFinalize(this);
        }
    }
}
