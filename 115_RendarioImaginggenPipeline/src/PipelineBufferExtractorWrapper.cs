/*
 * Declares COM interop contracts for a pipeline component that hands out image,
 * pattern-acquisition, pixel-stream and spectrum buffers, and bridges its outgoing change
 * notifications to .NET delegates. The event provider holds the component's connection point
 * container weakly and looks up the connection point lazily on the first handler subscription.
 * After that, every add creates a fresh sink helper, registers it with Advise and records the
 * returned cookie. COM then calls into the sink helper, which forwards to the single delegate it
 * holds. Removing a handler unadvises the first matching sink and, when that was the last one,
 * releases the connection point so that the next add looks it up again; all add and remove calls
 * serialize on a lock taken on the provider instance.
 */
namespace Rendario.Imaging.gen.Pipeline
{
	using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using global::System;
	
	
    /// <summary>
    /// Dual, dispatchable COM interface imported from a type library. The runtime supplies every
    /// method body (InternalCall) and forwards each call to the underlying COM object. The DispId
    /// values fix the dispatch numbers used for late-bound calls. Each getter returns one kind of
    /// buffer marshaled as a COM interface pointer, so the caller receives a runtime callable
    /// wrapper around the component's object.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("A6C463AC-7FD6-4AED-AF88-F9D3B31F8C7E")]
    [DefaultMember("Input")]
    [ComImport()]
    public interface IPipelineBufferExtractor
    {
        
        // 
        // Method: GetImageBuffer
        // 
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Rendario.Imaging.gen.IRawImage2 GetImageBuffer();

        // 
        // Method: GetPatternAcquisitionBuffer
        // 
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Rendario.Imaging.gen.Scanning.RawPatternAcquisitionBuffer GetPatternAcquisitionBuffer();
        
        // 
        // Method: GetPixelStreamBuffer
        // 
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Rendario.Imaging.gen.Scanning.IRawPixelStreamBuffer GetPixelStreamBuffer();
        
        // 
        // Method: GetSpectrumBuffer
        // 
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Rendario.Imaging.gen.Spectrum.ISpectrum GetSpectrumBuffer();
        
        // 
        // Method: GetSpectrumProfileBuffer
        // 
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Rendario.Imaging.gen.Spectrum.ISpectrumProfile GetSpectrumProfileBuffer();
        
        // 
        // Method: GetSpectrumImageBuffer
        // 
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Rendario.Imaging.gen.Spectrum.ISpectrumImage GetSpectrumImageBuffer();

        // 
        // Method: GetSpectrumStreamBuffer
        // 
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Rendario.Imaging.gen.Spectrum.ISpectrumStream GetSpectrumStreamBuffer();
    }
    
    /// <summary>
    /// Outgoing interface that the component calls on advised sinks. It is IUnknown-based rather
    /// than dispatch-based, so calls arrive through the vtable in declared order, and the member
    /// order here has to match the component's definition. Seven members only signal that one
    /// buffer kind has changed. OnImageDataChanged also passes the changed rectangle, a frame
    /// number and an end-of-frame flag.
    /// </summary>
    [Guid("F06BF17D-CE85-43F8-B911-65032F660BA3")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IPipelineBufferExtractorEvents
    {
        
        // 
        // Event: OnImageBufferChanged
        // 
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnImageBufferChanged();
        
        // 
        // Event: OnPatternAcquisitionBufferChanged
        // 
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnPatternAcquisitionBufferChanged();
        
        // 
        // Event: OnPixelStreamBufferChanged
        // 
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnPixelStreamBufferChanged();
        
        // 
        // Event: OnSpectrumBufferChanged
        // 
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnSpectrumBufferChanged();
        
        // 
        // Event: OnSpectrumProfileBufferChanged
        // 
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnSpectrumProfileBufferChanged();
        
        // 
        // Event: OnSpectrumImageBufferChanged
        // 
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnSpectrumImageBufferChanged();

        // 
        // Event: OnSpectrumStreamBufferChanged
        // 
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnSpectrumStreamBufferChanged();
        
        // 
        // Event: OnImageDataChanged
        // 
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnImageDataChanged([In] [MarshalAs(UnmanagedType.Interface)] Rendario.Common.gen.RectangleInt pChangedRectangle, [In] int frameNumber, [In] bool endOfFrame);
    }
    
    /// <summary>
    /// Delegate types for the event signatures, one per source method, kept out of COM view. Each
    /// one matches its sink method parameter for parameter, so the sink can forward arguments
    /// without conversion.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPipelineBufferExtractorEvents_OnImageBufferChangedEventHandler();

    [ComVisible(false)]
    public delegate void IPipelineBufferExtractorEvents_OnPatternAcquisitionBufferChangedEventHandler();

    [ComVisible(false)]
    public delegate void IPipelineBufferExtractorEvents_OnPixelStreamBufferChangedEventHandler();

    /// <summary>
    /// Parameterless like the other buffer-changed handlers; the spectrum notifications carry no
    /// argument saying what changed, so a handler has to fetch the buffer again through the
    /// extractor to see the new state.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPipelineBufferExtractorEvents_OnSpectrumBufferChangedEventHandler();

    [ComVisible(false)]
    public delegate void IPipelineBufferExtractorEvents_OnSpectrumProfileBufferChangedEventHandler();

    [ComVisible(false)]
    public delegate void IPipelineBufferExtractorEvents_OnSpectrumImageBufferChangedEventHandler();

    [ComVisible(false)]
    public delegate void IPipelineBufferExtractorEvents_OnSpectrumStreamBufferChangedEventHandler();

    /// <summary>
    /// The only handler type with parameters. Its MarshalAs attribute on the rectangle mirrors the
    /// one on the source interface, so the sink method and the delegate have the same shape.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPipelineBufferExtractorEvents_OnImageDataChangedEventHandler([In] [MarshalAs(UnmanagedType.Interface)] Rendario.Common.gen.RectangleInt pChangedRectangle, [In] int frameNumber, [In] bool endOfFrame);
    
    /// <summary>
    /// Sink object handed to Advise. It implements the whole source interface so that COM can call
    /// any event on it, but each instance serves exactly one subscription, and only the add method
    /// that created it sets a delegate. With ClassInterfaceType.None no class interface is
    /// generated, so COM reaches the sink only through IPipelineBufferExtractorEvents.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPipelineBufferExtractorEvents_SinkHelper : IPipelineBufferExtractorEvents
    {
        /// <summary>
        /// Once its add method has finished, at most one of these delegate fields is non-null per
        /// instance. The rest stay null, so events of other kinds that reach this sink fall through
        /// to the empty branch.
        /// </summary>
        public IPipelineBufferExtractorEvents_OnImageBufferChangedEventHandler m_OnImageBufferChangedDelegate;
        public IPipelineBufferExtractorEvents_OnPatternAcquisitionBufferChangedEventHandler m_OnPatternAcquisitionBufferChangedDelegate;
        public IPipelineBufferExtractorEvents_OnPixelStreamBufferChangedEventHandler m_OnPixelStreamBufferChangedDelegate;
        public IPipelineBufferExtractorEvents_OnSpectrumBufferChangedEventHandler m_OnSpectrumBufferChangedDelegate;
        public IPipelineBufferExtractorEvents_OnSpectrumProfileBufferChangedEventHandler m_OnSpectrumProfileBufferChangedDelegate;
        /// <summary>
        /// Public so the event provider in this assembly can assign the handler after Advise and
        /// read it back when matching a remove request.
        /// </summary>
        public IPipelineBufferExtractorEvents_OnSpectrumImageBufferChangedEventHandler m_OnSpectrumImageBufferChangedDelegate;
        public IPipelineBufferExtractorEvents_OnSpectrumStreamBufferChangedEventHandler m_OnSpectrumStreamBufferChangedDelegate;
        public IPipelineBufferExtractorEvents_OnImageDataChangedEventHandler m_OnImageDataChangedDelegate;
        /// <summary>
        /// Cookie that the connection point returned from Advise for this sink. The remove methods
        /// pass it to Unadvise, so it is stored on the sink before the sink is put into the
        /// provider's list.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Internal, so only code in this assembly creates sinks. The zero cookie and null
        /// delegates are the state the sink has during the Advise call, before its add method fills
        /// in the real cookie and handler.
        /// </summary>
        internal IPipelineBufferExtractorEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnImageBufferChangedDelegate = null;
            this.m_OnPatternAcquisitionBufferChangedDelegate = null;
            this.m_OnPixelStreamBufferChangedDelegate = null;
            this.m_OnSpectrumBufferChangedDelegate = null;
            this.m_OnSpectrumProfileBufferChangedDelegate = null;
            this.m_OnSpectrumImageBufferChangedDelegate = null;
            this.m_OnSpectrumStreamBufferChangedDelegate = null;
            this.m_OnImageDataChangedDelegate = null;
        }
        
        /// <summary>
        /// Invoked by the component when the image buffer changes. The null check matters in two
        /// cases: a sink created for another event leaves this field null, and between Advise and
        /// the delegate assignment a sink has no handler yet. In either case the call simply
        /// returns.
        /// </summary>
        public void OnImageBufferChanged()
        {
            if ((this.m_OnImageBufferChangedDelegate != null))
            {
                this.m_OnImageBufferChangedDelegate();
            }
            else
            {
                // Returning without action is the expected path for most incoming calls on a given
                // sink, because each advised sink receives every event kind but handles only one.
                return;
            }
        }
        
        /// <summary>
        /// Same forwarding for pattern acquisition. For example, a sink created by
        /// add_OnImageBufferChanged also receives this call and ignores it, because its pattern
        /// acquisition field is null.
        /// </summary>
        public void OnPatternAcquisitionBufferChanged()
        {
            if ((this.m_OnPatternAcquisitionBufferChangedDelegate != null))
            {
                this.m_OnPatternAcquisitionBufferChangedDelegate();
            }
            else
            {
                return;
            }
        }
        
        /// <summary>
        /// Forwards pixel stream changes. Exceptions thrown by the handler propagate out of this
        /// method back across the COM boundary, because nothing here catches them.
        /// </summary>
        public void OnPixelStreamBufferChanged()
        {
            if ((this.m_OnPixelStreamBufferChangedDelegate != null))
            {
                this.m_OnPixelStreamBufferChangedDelegate();
            }
            else
            {
                return;
            }
        }
        
        /// <summary>
        /// Forwards spectrum buffer changes to the handler registered through
        /// add_OnSpectrumBufferChanged, if this sink was created by that method.
        /// </summary>
        public void OnSpectrumBufferChanged()
        {
            if ((this.m_OnSpectrumBufferChangedDelegate != null))
            {
                this.m_OnSpectrumBufferChangedDelegate();
            }
            else
            {
                return;
            }
        }
        
        /// <summary>
        /// Forwards spectrum profile buffer changes. The delegate field is read once for the check
        /// and again for the call; the only writer is the add method, and it writes before the sink
        /// is listed.
        /// </summary>
        public void OnSpectrumProfileBufferChanged()
        {
            if ((this.m_OnSpectrumProfileBufferChangedDelegate != null))
            {
                this.m_OnSpectrumProfileBufferChangedDelegate();
            }
            else
            {
                return;
            }
        }
        
        /// <summary>
        /// Forwards spectrum image buffer changes, following the same null-guarded pattern as the
        /// other buffer notifications.
        /// </summary>
        public void OnSpectrumImageBufferChanged()
        {
            if ((this.m_OnSpectrumImageBufferChangedDelegate != null))
            {
                this.m_OnSpectrumImageBufferChangedDelegate();
            }
            else
            {
                return;
            }
        }
        
        /// <summary>
        /// Forwards spectrum stream buffer changes to this sink's handler, if it has one for this
        /// event.
        /// </summary>
        public void OnSpectrumStreamBufferChanged()
        {
            if ((this.m_OnSpectrumStreamBufferChangedDelegate != null))
            {
                this.m_OnSpectrumStreamBufferChangedDelegate();
            }
            else
            {
                return;
            }
        }
        
        /// <summary>
        /// Passes the three arguments through unchanged. The rectangle arrives as a COM interface
        /// wrapper, and the handler receives that same reference rather than a copied value.
        /// </summary>
        public void OnImageDataChanged(Rendario.Common.gen.RectangleInt pChangedRectangle, int frameNumber, bool endOfFrame)
        {
            if ((this.m_OnImageDataChangedDelegate != null))
            {
                this.m_OnImageDataChangedDelegate(pChangedRectangle, frameNumber, endOfFrame);
            }
            else
            {
                return;
            }
        }
    }

    sealed partial class IPipelineBufferExtractorEvents_EventProvider : IPipelineBufferExtractorEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Weak reference to the component's connection point container, so that the provider alone
        /// does not keep the component alive. Init casts its Target, so the container must still be
        /// reachable whenever Init runs.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// One sink helper for each successful add, in subscription order. It is null until the
        /// first add and becomes null again after the last remove. The remove methods scan it from
        /// the front, so with duplicates the earliest matching subscription is dropped first.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Connection point found by Init. A null value is what tells an add method to call Init,
        /// and the remove that takes out the last sink releases it and sets it back to null.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Asks the container for the connection point matching the identifier built below and
        /// starts an empty sink list. It is called only from the add methods, under the lock, when
        /// m_ConnectionPoint is null, so it runs again after the last handler has been removed.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint = null;
            // Interface identifier passed to FindConnectionPoint, built from a 16-byte array
            // through the Guid(byte[]) constructor; it is passed by ref because the COM signature
            // takes a pointer to the identifier.
            Guid tmpIID = new Guid(new byte[] { 125, 241, 107, 240, 133, 206, 248, 67, 185, 17, 101, 3, 47, 102, 11, 163 });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            // Stored before the list is created, so if FindConnectionPoint throws, both fields
            // keep their old values and the next add tries Init again.
            this.m_ConnectionPoint = tmpConnectionPoint;
            // Recreating the list here discards no live sinks. The remove methods null the
            // connection point only together with the list, so Init only ever sees an empty or
            // null list.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes one handler by creating a dedicated sink. Calling it twice with the same
        /// delegate creates two sinks and two COM registrations, so the handler runs twice per
        /// event until it has been removed twice.
        /// </summary>
        public void add_OnImageBufferChanged(IPipelineBufferExtractorEvents_OnImageBufferChangedEventHandler handler)
        {
            IPipelineBufferExtractorEvents_SinkHelper tmpSinkHelper;
            int tmpCookie;
            bool lockTaken = false;
            try
            {
                // Monitor.Enter with the lockTaken flag lets the finally block release the lock
                // only if it was actually acquired, even if an exception interrupts entry.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                tmpSinkHelper = new IPipelineBufferExtractorEvents_SinkHelper();
                tmpCookie = 0;
                // If Advise throws, the sink is never given the handler or added to the list. The
                // exception propagates after the lock is released, and no subscription is
                // recorded.
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                // The cookie is copied onto the sink before the sink is listed, so any sink a
                // later remove finds already carries the value Unadvise needs.
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnImageBufferChangedDelegate = handler;
                // Adding only after a successful Advise keeps every listed sink paired with a live
                // registration on the connection point.
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one subscription whose delegate equals handler. Delegate equality compares the
        /// target object and the method, so a new delegate built from the same instance method
        /// matches the one originally added. If nothing matches, or nothing was ever added, the
        /// method changes nothing.
        /// </summary>
        public void remove_OnImageBufferChanged(IPipelineBufferExtractorEvents_OnImageBufferChangedEventHandler handler)
        {
            int tmpEventCount;
            int i;
            IPipelineBufferExtractorEvents_SinkHelper tmpSink;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // A null list means there has been no add since construction, or the last sink was
                // removed; in both cases there is nothing to unadvise.
                if ((this.m_aEventSinkHelpers != null))
                {
                    // The count is taken before any removal. After RemoveAt the loop always
                    // breaks, so the shrunken list is never indexed with this stale count.
                    tmpEventCount = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < tmpEventCount); i = (i + 1))
                    {
                        tmpSink = ((IPipelineBufferExtractorEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Sinks created for other events have a null field here and are skipped,
                        // so a delegate added under one event name cannot remove a subscription
                        // made under another.
                        if (((tmpSink.m_OnImageBufferChangedDelegate != null) 
                                    && ((tmpSink.m_OnImageBufferChangedDelegate.Equals(handler) == true) == true)))
                        {
                            // The sink leaves the list first and is then unregistered with the
                            // cookie saved on it. If Unadvise throws, the sink is already gone
                            // from the list.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                            // A count above one means other sinks remain, so the shared connection
                            // point stays open. For example, with three subscriptions, removing
                            // one leaves two and breaks here. With a single subscription the count
                            // is 1, the test fails, and the teardown below runs.
                            if ((tmpEventCount > 1))
                            {
                                break;
                            }
                            // Releases this wrapper's reference to the connection point. Since
                            // both fields become null, the next add calls Init to obtain it again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            // Nulling the list as well makes later remove calls return at the null
                            // check and lets Init start with a fresh list.
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscription path for pattern acquisition notifications. It shares the connection point
        /// and sink list with every other event, so a subscription here keeps the connection point
        /// alive even if all other events have been unsubscribed.
        /// </summary>
        public void add_OnPatternAcquisitionBufferChanged(IPipelineBufferExtractorEvents_OnPatternAcquisitionBufferChangedEventHandler handler)
        {
            IPipelineBufferExtractorEvents_SinkHelper tmpSinkHelper;
            int tmpCookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                tmpSinkHelper = new IPipelineBufferExtractorEvents_SinkHelper();
                tmpCookie = 0;
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Only this field is set, which is what lets
                // remove_OnPatternAcquisitionBufferChanged tell this sink apart from sinks for
                // other events.
                tmpSinkHelper.m_OnPatternAcquisitionBufferChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first pattern acquisition subscription equal to handler. The teardown test
        /// counts sinks of all event kinds, so the connection point is released only when no
        /// subscription of any kind remains.
        /// </summary>
        public void remove_OnPatternAcquisitionBufferChanged(IPipelineBufferExtractorEvents_OnPatternAcquisitionBufferChangedEventHandler handler)
        {
            int tmpEventCount;
            int i;
            IPipelineBufferExtractorEvents_SinkHelper tmpSink;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    tmpEventCount = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < tmpEventCount); i = (i + 1))
                    {
                        tmpSink = ((IPipelineBufferExtractorEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Only the pattern acquisition field is compared, so the same delegate
                        // object registered under a different event is left registered.
                        if (((tmpSink.m_OnPatternAcquisitionBufferChangedDelegate != null) 
                                    && ((tmpSink.m_OnPatternAcquisitionBufferChangedDelegate.Equals(handler) == true) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                            // Example: one image subscription and one pattern acquisition
                            // subscription give a count of 2. Removing the pattern one breaks
                            // here, and the image sink keeps the connection point open.
                            if ((tmpEventCount > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Pixel stream subscription. Creates the connection point on first use if no other event
        /// has done so yet; otherwise it reuses the existing one.
        /// </summary>
        public void add_OnPixelStreamBufferChanged(IPipelineBufferExtractorEvents_OnPixelStreamBufferChangedEventHandler handler)
        {
            IPipelineBufferExtractorEvents_SinkHelper tmpSinkHelper;
            int tmpCookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                tmpSinkHelper = new IPipelineBufferExtractorEvents_SinkHelper();
                tmpCookie = 0;
                // Advise runs while the lock is held. A sink callback that arrives on the same
                // thread during this call finds a null delegate and returns.
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnPixelStreamBufferChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Pixel stream removal. Calling it with a handler that was never added, or removing the
        /// same handler again after the last copy has gone, does nothing.
        /// </summary>
        public void remove_OnPixelStreamBufferChanged(IPipelineBufferExtractorEvents_OnPixelStreamBufferChangedEventHandler handler)
        {
            int tmpEventCount;
            int i;
            IPipelineBufferExtractorEvents_SinkHelper tmpSink;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    tmpEventCount = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < tmpEventCount); i = (i + 1))
                    {
                        tmpSink = ((IPipelineBufferExtractorEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tmpSink.m_OnPixelStreamBufferChangedDelegate != null) 
                                    && ((tmpSink.m_OnPixelStreamBufferChangedDelegate.Equals(handler) == true) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                            if ((tmpEventCount > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Spectrum buffer subscription; it follows the same sequence as the other add methods:
        /// lock, lazy Init, new sink, Advise, store the cookie, set the handler, add to the list.
        /// </summary>
        public void add_OnSpectrumBufferChanged(IPipelineBufferExtractorEvents_OnSpectrumBufferChangedEventHandler handler)
        {
            IPipelineBufferExtractorEvents_SinkHelper tmpSinkHelper;
            int tmpCookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                tmpSinkHelper = new IPipelineBufferExtractorEvents_SinkHelper();
                tmpCookie = 0;
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnSpectrumBufferChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Spectrum buffer removal. Only the first matching sink is unadvised per call, because the
        /// loop breaks on the first match.
        /// </summary>
        public void remove_OnSpectrumBufferChanged(IPipelineBufferExtractorEvents_OnSpectrumBufferChangedEventHandler handler)
        {
            int tmpEventCount;
            int i;
            IPipelineBufferExtractorEvents_SinkHelper tmpSink;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    tmpEventCount = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < tmpEventCount); i = (i + 1))
                    {
                        tmpSink = ((IPipelineBufferExtractorEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tmpSink.m_OnSpectrumBufferChangedDelegate != null) 
                                    && ((tmpSink.m_OnSpectrumBufferChangedDelegate.Equals(handler) == true) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                            if ((tmpEventCount > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Spectrum profile subscription, using a sink dedicated to this one handler.
        /// </summary>
        public void add_OnSpectrumProfileBufferChanged(IPipelineBufferExtractorEvents_OnSpectrumProfileBufferChangedEventHandler handler)
        {
            IPipelineBufferExtractorEvents_SinkHelper tmpSinkHelper;
            int tmpCookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                tmpSinkHelper = new IPipelineBufferExtractorEvents_SinkHelper();
                tmpCookie = 0;
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnSpectrumProfileBufferChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Spectrum profile removal. A null handler never matches, because Delegate.Equals returns
        /// false for null and stored delegates are compared only when non-null.
        /// </summary>
        public void remove_OnSpectrumProfileBufferChanged(IPipelineBufferExtractorEvents_OnSpectrumProfileBufferChangedEventHandler handler)
        {
            int tmpEventCount;
            int i;
            IPipelineBufferExtractorEvents_SinkHelper tmpSink;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    tmpEventCount = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < tmpEventCount); i = (i + 1))
                    {
                        tmpSink = ((IPipelineBufferExtractorEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tmpSink.m_OnSpectrumProfileBufferChangedDelegate != null) 
                                    && ((tmpSink.m_OnSpectrumProfileBufferChangedDelegate.Equals(handler) == true) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                            if ((tmpEventCount > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Spectrum image subscription. Each call costs one Advise round trip to the component and
        /// one list entry.
        /// </summary>
        public void add_OnSpectrumImageBufferChanged(IPipelineBufferExtractorEvents_OnSpectrumImageBufferChangedEventHandler handler)
        {
            IPipelineBufferExtractorEvents_SinkHelper tmpSinkHelper;
            int tmpCookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                tmpSinkHelper = new IPipelineBufferExtractorEvents_SinkHelper();
                tmpCookie = 0;
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnSpectrumImageBufferChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Spectrum image removal. It leaves the order of the remaining sinks unchanged, because
        /// ArrayList.RemoveAt shifts later entries down by one.
        /// </summary>
        public void remove_OnSpectrumImageBufferChanged(IPipelineBufferExtractorEvents_OnSpectrumImageBufferChangedEventHandler handler)
        {
            int tmpEventCount;
            int i;
            IPipelineBufferExtractorEvents_SinkHelper tmpSink;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    tmpEventCount = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < tmpEventCount); i = (i + 1))
                    {
                        tmpSink = ((IPipelineBufferExtractorEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tmpSink.m_OnSpectrumImageBufferChangedDelegate != null) 
                                    && ((tmpSink.m_OnSpectrumImageBufferChangedDelegate.Equals(handler) == true) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                            if ((tmpEventCount > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Spectrum stream subscription, registering a new sink under the shared lock.
        /// </summary>
        public void add_OnSpectrumStreamBufferChanged(IPipelineBufferExtractorEvents_OnSpectrumStreamBufferChangedEventHandler handler)
        {
            IPipelineBufferExtractorEvents_SinkHelper tmpSinkHelper;
            int tmpCookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                tmpSinkHelper = new IPipelineBufferExtractorEvents_SinkHelper();
                tmpCookie = 0;
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnSpectrumStreamBufferChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Spectrum stream removal. It ends with both fields null when it removes the only
        /// remaining sink of any kind.
        /// </summary>
        public void remove_OnSpectrumStreamBufferChanged(IPipelineBufferExtractorEvents_OnSpectrumStreamBufferChangedEventHandler handler)
        {
            int tmpEventCount;
            int i;
            IPipelineBufferExtractorEvents_SinkHelper tmpSink;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    tmpEventCount = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < tmpEventCount); i = (i + 1))
                    {
                        tmpSink = ((IPipelineBufferExtractorEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tmpSink.m_OnSpectrumStreamBufferChangedDelegate != null) 
                                    && ((tmpSink.m_OnSpectrumStreamBufferChangedDelegate.Equals(handler) == true) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                            if ((tmpEventCount > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes to region-level image data updates; the sink forwards the rectangle, frame
        /// number and end-of-frame flag to the handler.
        /// </summary>
        public void add_OnImageDataChanged(IPipelineBufferExtractorEvents_OnImageDataChangedEventHandler handler)
        {
            IPipelineBufferExtractorEvents_SinkHelper tmpSinkHelper;
            int tmpCookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                tmpSinkHelper = new IPipelineBufferExtractorEvents_SinkHelper();
                tmpCookie = 0;
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Assigned after Advise, so image data callbacks delivered before this line are
                // dropped by the sink's null check.
                tmpSinkHelper.m_OnImageDataChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes one image data handler. Like the other removes, it unadvises with the
        /// cookie recorded when that sink was added.
        /// </summary>
        public void remove_OnImageDataChanged(IPipelineBufferExtractorEvents_OnImageDataChangedEventHandler handler)
        {
            int tmpEventCount;
            int i;
            IPipelineBufferExtractorEvents_SinkHelper tmpSink;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    tmpEventCount = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < tmpEventCount); i = (i + 1))
                    {
                        tmpSink = ((IPipelineBufferExtractorEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tmpSink.m_OnImageDataChangedDelegate != null) 
                                    && ((tmpSink.m_OnImageDataChangedDelegate.Equals(handler) == true) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                            if ((tmpEventCount > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// The argument is cast to IConnectionPointContainer here, so an object that does not
        /// implement it fails with InvalidCastException at construction. No connection point is
        /// looked up until the first add. Passing false creates a short weak reference that does
        /// not track resurrection.
        /// </summary>
        public IPipelineBufferExtractorEvents_EventProvider(object pWkcp)
        {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pWkcp)), false);
        }

        /// <summary>
        /// Calls the class's Finalize method directly, then calls GC.SuppressFinalize so that the
        /// garbage collector does not run the finalizer a second time for this instance.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
