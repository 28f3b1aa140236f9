/*
 * Lets managed code subscribe to the error, application-changed and state-changed events of a COM
 * pattern object, and declares the COM interfaces and delegate types used to talk to pattern,
 * application and connection objects. The event provider is built around an object that must
 * expose IConnectionPointContainer. The first subscription looks up one connection point lazily
 * through Init. Each add creates its own sink helper, advises it and keeps it in a shared list.
 * Each remove finds the matching sink, unadvises it and releases the connection point once the
 * last sink is gone. Every add and remove runs under a lock on the provider instance, so they
 * never overlap.
 */
#pragma warning disable CS1591

namespace Rendario.XT.ViewServer.gen
{
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Style", "IDE0080:Remove unnecessary suppression", Justification = "Generated code.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Not applicable.")]
    internal sealed partial class IPatternRectangleExEvents_EventProvider : IPatternRectangleExEvents_Event, global::System.IDisposable
    {
        /// <summary>
        /// Set only by the constructor and never replaced. Init asks it for the connection point
        /// each time the provider goes from no subscribers to one.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add, across all three event kinds. It is null
        /// before the first add and again after the last remove, and the remove methods treat null
        /// as having nothing to remove.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected: every add calls Init first in that case, and a remove that
        /// drops the last sink sets it back to null after releasing it.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Runs only from an add method, while the caller holds the provider lock, and only when
        /// m_ConnectionPoint is null. Because it also replaces the sink list, any add after a full
        /// teardown starts with an empty list.
        /// </summary>
        private void Init()
        {
            // The connection point is found by the interface ID built from these 16 bytes; they
            // must stay byte-for-byte the same for the lookup to reach the same event source.
            global::System.Guid guid = new global::System.Guid(new byte[]
            {
                70,27,216,218,187,144,167,76,175,98,
                177,6,62,66,177,88
            });
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint val = null;
            // If the container does not support that interface ID, the failing HRESULT comes back
            // as an exception before m_ConnectionPoint is assigned, so it stays null and the next
            // add tries Init again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out val);
            this.m_ConnectionPoint = (global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)val;
            // Created after the lookup, so a failed lookup leaves the previous list value
            // untouched.
            this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call makes a separate COM advise, so adding the same handler twice gives two sinks,
        /// two cookies and two callbacks per event. Later, one remove call drops only one of them.
        /// </summary>
        public void add_OnError(IPatternRectangleExEvents_OnErrorEventHandler handler)
        {
            // Locks on the provider object itself, so all six add and remove methods run one at a
            // time. Any outside code that locks on the same instance will contend with them.
            global::System.Threading.Monitor.Enter(this);
            try
            {
                // A lazy connect, which covers both the first subscription and the first one after
                // all sinks were removed.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // A new helper only carries the OnError delegate; its other delegate fields stay
                // unset, which is why each remove method checks its own field for null before
                // comparing.
                IPatternRectangleExEvents_SinkHelper eventSink = new IPatternRectangleExEvents_SinkHelper();
                int cookie = 0;
                // Advise returns the cookie that identifies this registration; the matching remove
                // later passes that cookie to Unadvise, so it must be stored with the sink.
                this.m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                eventSink.m_OnErrorDelegate = handler;
                // The sink is added to the list only after Advise succeeds. If Advise throws,
                // nothing is recorded and the lock is still released by the finally block.
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Finds the first sink whose OnError delegate equals the given handler, unadvises it and
        /// drops it from the list. A handler that was never added, a null handler, or a provider
        /// with no subscriptions leaves everything unchanged.
        /// </summary>
        public void remove_OnError(IPatternRectangleExEvents_OnErrorEventHandler handler)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                // Null here means either no add has run yet or the last sink was already removed,
                // so there is no connection point to unadvise.
                if (this.m_aEventSinkHelpers != null)
                {
                    // Count is read once before the loop. Since the loop stops right after a
                    // RemoveAt, the shifted indices after a removal are never visited.
                    int count = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    // The guard plus do-while works the same as a for loop over 0..count-1; with
                    // an empty list the body never runs.
                    if (i < count)
                    {
                        do
                        {
                            IPatternRectangleExEvents_SinkHelper eventSink = (IPatternRectangleExEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            // MulticastDelegate.Equals compares the invocation lists, so a new
                            // delegate wrapping the same method on the same target still matches
                            // the one that was added.
                            if (eventSink.m_OnErrorDelegate != null && ((global::System.MulticastDelegate)eventSink.m_OnErrorDelegate).Equals(handler))
                            {
                                // Removed from the list before Unadvise. If Unadvise throws, the
                                // sink is already gone from the list while the COM side may still
                                // hold it.
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                                // Count is the size before removal, so count <= 1 means the list
                                // is now empty. For example, with two sinks the first remove sees
                                // 2 and just breaks; the second sees 1 and tears down the
                                // connection point.
                                if (count <= 1)
                                {
                                    // Releases this runtime wrapper's reference to the connection
                                    // point; the next add gets a fresh one through Init.
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    return;
                                }
                                // Only one sink is removed per call, even if several sinks hold
                                // the same handler.
                                break;
                            }
                            i++;
                        }
                        while (i < count);
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Works like add_OnError, but the handler goes into the application-changed field of the
        /// new sink, so it shares the same list, lock and connection point with the other event
        /// kinds.
        /// </summary>
        public void add_OnApplicationChanged(IPatternRectangleExEvents_OnApplicationChangedEventHandler handler)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPatternRectangleExEvents_SinkHelper eventSink = new IPatternRectangleExEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                eventSink.m_OnApplicationChangedDelegate = handler;
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Same search-and-teardown as remove_OnError, but it matches only the application-changed
        /// field. Sinks created for other event kinds have null there and are skipped.
        /// </summary>
        public void remove_OnApplicationChanged(IPatternRectangleExEvents_OnApplicationChangedEventHandler handler)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (i < count)
                    {
                        do
                        {
                            IPatternRectangleExEvents_SinkHelper eventSink = (IPatternRectangleExEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            // The null check comes first so sinks created by the other add methods
                            // are passed over without calling Equals.
                            if (eventSink.m_OnApplicationChangedDelegate != null && ((global::System.MulticastDelegate)eventSink.m_OnApplicationChangedDelegate).Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                                if (count <= 1)
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    return;
                                }
                                break;
                            }
                            i++;
                        }
                        while (i < count);
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a state-changed handler through its own advise, under the same lock and the
        /// same lazy Init as the other two add methods.
        /// </summary>
        public void add_OnStateChanged(IPatternRectangleExEvents_OnStateChangedEventHandler handler)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPatternRectangleExEvents_SinkHelper eventSink = new IPatternRectangleExEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                eventSink.m_OnStateChangedDelegate = handler;
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes one state-changed registration; the connection point is released only when that
        /// was the last sink of any kind.
        /// </summary>
        public void remove_OnStateChanged(IPatternRectangleExEvents_OnStateChangedEventHandler handler)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (i < count)
                    {
                        do
                        {
                            IPatternRectangleExEvents_SinkHelper eventSink = (IPatternRectangleExEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            // The equality test uses the delegate as added, so unsubscribing needs
                            // a delegate for the same method and target, not just one of the same
                            // type.
                            if (eventSink.m_OnStateChangedDelegate != null && ((global::System.MulticastDelegate)eventSink.m_OnStateChangedDelegate).Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                                if (count <= 1)
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    return;
                                }
                                break;
                            }
                            i++;
                        }
                        while (i < count);
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only stores the container; no COM lookup happens until the first handler is added.
        /// </summary>
        public IPatternRectangleExEvents_EventProvider(object container)
        {
            // An explicit interface cast. A container that does not implement
            // IConnectionPointContainer makes construction throw, before any event work.
            this.m_ConnectionPointContainer = (global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }
        /// <summary>
        /// Calls the type's Finalize directly and then SuppressFinalize, so the runtime does not
        /// run the finalizer again later for this instance.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            global::System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// An IUnknown-based interface, where calls go through the vtable in declaration order;
    /// reordering members here would call the wrong slots.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.InterfaceType(1)]
    [global::System.Runtime.InteropServices.Guid("DF53E6E1-A379-44EA-8424-D53B5FE7EA90")]
    [global::System.Runtime.InteropServices.TypeLibType(256)]
    public interface IBeamShiftDacFix
    {
        /// <summary>
        /// Returns a parameter object rather than a plain bool. Callers read or change the setting
        /// through that object.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("~Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "Generated code.")]
        [global::System.Runtime.InteropServices.DispId(1610678272)]
        global::Rendario.XT.Common.gen.ParameterBoolean IsBeamShiftDacFixEnabled
        {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("~Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "Generated code.")]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// DefaultMember names Connect as the member that reflection-based late binding uses when no
    /// member name is given.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.InterfaceType(1)]
    [global::System.Reflection.DefaultMember("Connect")]
    [global::System.Runtime.InteropServices.Guid("4F16F136-FB2B-4991-AA9F-A7C3EAF939A6")]
    [global::System.Runtime.InteropServices.TypeLibType(272)]
    public interface IConnection
    {
        /// <summary>
        /// The connection string is marshaled as a BSTR; the runtime frees the temporary BSTR after
        /// the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Connect([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Connection);

        /// <summary>
        /// The argument is passed as an IDispatch pointer, so the object given must support late
        /// binding or marshaling fails.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Bind([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pAggregate);
    }

    /// <summary>
    /// Both flip settings come back as parameter objects; FlipX is declared before FlipY, and that
    /// order fixes their vtable slots.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(256)]
    [global::System.Runtime.InteropServices.Guid("28CF5053-1CCB-45D0-A6DF-1DC8C6CDEBF3")]
    [global::System.Runtime.InteropServices.InterfaceType(1)]
    public interface IFlippablePattern
    {
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("~Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "Generated code.")]
        [global::System.Runtime.InteropServices.DispId(1610678272)]
        global::Rendario.XT.Common.gen.ParameterBoolean FlipX
        {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("~Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "Generated code.")]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("~Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "Generated code.")]
        [global::System.Runtime.InteropServices.DispId(1610678273)]
        global::Rendario.XT.Common.gen.ParameterBoolean FlipY
        {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("~Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "Generated code.")]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// Exposes one integer parameter object; no setter is declared, so changes go through the
    /// returned object.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.InterfaceType(1)]
    [global::System.Runtime.InteropServices.Guid("54116599-03B6-4411-B7C0-B0DF1FF1E5EC")]
    [global::System.Runtime.InteropServices.TypeLibType(256)]
    public interface IInterlacedPattern
    {
        [global::System.Runtime.InteropServices.DispId(1610678272)]
        global::Rendario.XT.Common.gen.ParameterInteger Interlacing
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// Declared as an IUnknown vtable interface with Create as its default member for late binding.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.InterfaceType(1)]
    [global::System.Reflection.DefaultMember("Create")]
    [global::System.Runtime.InteropServices.Guid("130DDD4F-2326-459E-BF20-FD0B394434C1")]
    [global::System.Runtime.InteropServices.TypeLibType(272)]
    public interface ILifeTime
    {
        /// <summary>
        /// Both paths go across as BSTRs in this order, system path first and then user path.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Create([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string systemPath, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string userPath);

        /// <summary>
        /// Passed as a raw IUnknown, so any COM object can be given. The interop layer does not
        /// check what type it is.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetGases([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object patternEngineGis);

        /// <summary>
        /// Also passed as a raw IUnknown; the call declares no return value, so a failing HRESULT
        /// shows up only as an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMessageList([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object messageList);
    }

    /// <summary>
    /// A single boolean setting held in a parameter object, in the same form as the flip and
    /// beam-shift interfaces.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(256)]
    [global::System.Runtime.InteropServices.Guid("6D4DE762-616E-4CCC-9743-8E0D4390BDA0")]
    [global::System.Runtime.InteropServices.InterfaceType(1)]
    public interface INestedPatterns
    {
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("~Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "Generated code.")]
        [global::System.Runtime.InteropServices.DispId(1610678272)]
        global::Rendario.XT.Common.gen.ParameterBoolean NestedPatterns
        {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("~Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "Generated code.")]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// IsApplicable returns a bool without MarshalAs, so the interop layer uses its default boolean
    /// marshaling for the native result.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(256)]
    [global::System.Runtime.InteropServices.InterfaceType(1)]
    [global::System.Runtime.InteropServices.Guid("19ECAEEE-1B88-4A98-9E8C-FFC4C6371615")]
    public interface IPatternApplication2
    {
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("~Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "Generated code.")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsApplicable([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPatternShapeEx Shape);
    }

    /// <summary>
    /// The returned BSTR is turned into a managed string and freed by the interop layer.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.InterfaceType(1)]
    [global::System.Runtime.InteropServices.Guid("1C058265-05F7-4618-A576-B59332E9C487")]
    [global::System.Runtime.InteropServices.TypeLibType(256)]
    public interface IPatternApplication3
    {
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetGasType();
    }

    /// <summary>
    /// Repeats the IsApplicable and GetGasType signatures from the two interfaces above and adds
    /// more members. Since it is a separate IUnknown interface, its vtable order is fixed by the
    /// order declared here.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(256)]
    [global::System.Runtime.InteropServices.Guid("B5EE55AC-D024-43B6-885B-18F997D6F9E8")]
    [global::System.Runtime.InteropServices.InterfaceType(1)]
    public interface IPatternApplication4
    {
        /// <summary>
        /// Read-only from managed code; the name comes back as a BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610678272)]
        string Name
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("~Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "Generated code.")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsApplicable([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPatternShapeEx Shape);

        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetGasType();

        /// <summary>
        /// Declared as a getter and a setter, so the factor can be changed through this interface.
        /// Any range rules are not enforced on the managed side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610678275)]
        double DepositionFactor
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// The client name goes in as a BSTR; the answer comes back with default boolean
        /// marshaling, like IsApplicable.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("~Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "Generated code.")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsClientSupported([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ClientName);
    }

    /// <summary>
    /// Exposes one read-only flag; no setter is declared.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("4DBC2AB7-E436-4E7C-8148-7F9DE9D90E1C")]
    [global::System.Runtime.InteropServices.InterfaceType(1)]
    [global::System.Runtime.InteropServices.TypeLibType(256)]
    public interface IPatternApplication5
    {
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("~Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "Generated code.")]
        [global::System.Runtime.InteropServices.DispId(1)]
        bool UserCreated
        {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("~Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "Generated code.")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// The position is returned as a BSTR string, not a number, so callers get whatever text the
    /// object gives.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("C31CCECC-42BF-4720-9A52-C94C29B41496")]
    [global::System.Runtime.InteropServices.TypeLibType(256)]
    [global::System.Runtime.InteropServices.InterfaceType(1)]
    public interface IPatternApplication6
    {
        [global::System.Runtime.InteropServices.DispId(1)]
        string GasNeedlePosition
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// TypeLibType 16 is the hidden flag, marking this interface as not meant for general client
    /// use.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("FAB8D4DB-A955-4E71-BDFE-E5DB843A6116")]
    [global::System.Runtime.InteropServices.TypeLibType(16)]
    [global::System.Runtime.InteropServices.InterfaceType(1)]
    public interface IPatternApplicationInternal
    {
        /// <summary>
        /// Takes a shape through its vtable interface; the call declares no return value, so a
        /// failure shows up only as an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ApplyTo([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPatternShapeEx Shape);

        /// <summary>
        /// Returns a raw native pointer with no interop marshaling, so the caller gets no reference
        /// counting or lifetime management for it.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Generated code.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        global::System.IntPtr GetImpl();
    }

    /// <summary>
    /// Dual and dispatchable flags are set and no InterfaceType is given, so the default dual
    /// layout applies and both vtable order and DispIds must match the native side.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("FDA89D1B-F0A6-47E7-BF28-FF22D7CBCC15")]
    [global::System.Runtime.InteropServices.TypeLibType(4160)]
    public interface IPatternApplications : global::System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard new-enumerator slot. The custom marshaler wraps the returned
        /// IEnumVARIANT as a managed IEnumerator, so foreach works over this collection.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("~Microsoft.Design", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Enumerator", Justification = "Generated code.")]
        [global::System.Runtime.InteropServices.DispId(-4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new global::System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Takes no arguments and returns nothing; any failure arrives as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReloadApplicationFileDirectory();

        /// <summary>
        /// Looks up a needle position from an application file name, with both strings marshaled as
        /// BSTRs.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.InteropServices.DispId(5)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetGasNeedlePosition([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ApplicationFileName);
        /// <summary>
        /// Count and the indexer come after the other members with no interop attributes, so their
        /// vtable slots come right after GetGasNeedlePosition; moving them would shift the layout.
        /// </summary>
        int Count { get; }
        PatternApplication this[int index] { get; }
    }

    /// <summary>
    /// Hidden, IUnknown-based configuration interface with one setter.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(272)]
    [global::System.Runtime.InteropServices.InterfaceType(1)]
    [global::System.Runtime.InteropServices.Guid("5CF204D4-B93B-43CF-B1FF-391F31D71C97")]
    public interface IPatternApplicationsConfig
    {
        /// <summary>
        /// Takes the key name as a BSTR. The call returns nothing, so callers cannot read back what
        /// was set.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetUserRegistryKeyName([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string UserRegKeyName);
    }

    /// <summary>
    /// Hidden interface that works with native pointers, not wrapped objects.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(16)]
    [global::System.Runtime.InteropServices.InterfaceType(1)]
    [global::System.Runtime.InteropServices.Guid("F7C06120-B1E7-46AD-B46B-2C65BC1F057A")]
    public interface IPatternApplicationsInternal
    {
        /// <summary>
        /// The pointer is passed by reference, so the native side can write a pointer back into the
        /// caller's variable.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Generated code.")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Impl(ref global::System.IntPtr value);

        /// <summary>
        /// Goes the other way from Impl: it takes a native pointer and returns the managed
        /// PatternApplication wrapper for it.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        PatternApplication GetWrapper([global::System.Runtime.InteropServices.In] global::System.IntPtr nativePointer);
    }

    /// <summary>
    /// Inherits the rectangle-base members and adds bitmap-specific parameter objects.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("3628BDED-44B4-4FD7-9B1F-BE154165958A")]
    [global::System.Runtime.InteropServices.TypeLibType(4160)]
    public interface IPatternBitmapEx : IPatternRectangleBaseEx
    {
        /// <summary>
        /// The new modifier hides the inherited Clone; calls through this interface use the slot
        /// declared here, with DispId 18, and get back an IPatternShape.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.DispId(18)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new global::Rendario.XT.Instrument.gen.IPatternShape Clone();
        /// <summary>
        /// FileName and FixedAspect are read-only properties that return parameter objects; changes
        /// go through those objects.
        /// </summary>
        Rendario.XT.Common.gen.ParameterString FileName { get; }
        Rendario.XT.Common.gen.ParameterBoolean FixedAspect { get; }
    }

    /// <summary>
    /// A pure dispinterface: the source fires these methods by DispId through IDispatch, so DispIds
    /// 1, 2 and 3 must match what it sends, while method names and order do not matter.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(4096)]
    [global::System.Runtime.InteropServices.InterfaceType(2)]
    [global::System.Runtime.InteropServices.Guid("EA699CA3-C6A0-4D12-9CB5-777361C838E5")]
    public interface IPatternBitmapExEvents
    {
        /// <summary>
        /// UnmanagedType.Error means the int is an HRESULT-style error code, not a count or index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnError([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Error)] int Error);

        /// <summary>
        /// The changed application arrives as an IDispatch object, typed only as object here.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnApplicationChanged([global::System.Runtime.InteropServices.In][global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "p", Justification = "OnApplicationChanged event arg must match IDL definition.")][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pApplication);

        /// <summary>
        /// The new state is passed by value as an enPatternState.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnStateChanged([global::System.Runtime.InteropServices.In] global::Rendario.XT.Instrument.gen.enPatternState State);
    }

    /// <summary>
    /// Not visible to COM; the handler's parameter list matches OnApplicationChanged above.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPatternBitmapExEvents_OnApplicationChangedEventHandler([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pApplication);

    /// <summary>
    /// Takes the same HRESULT-style int as OnError, with the same Error marshaling.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPatternBitmapExEvents_OnErrorEventHandler([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Error)] int Error);

    /// <summary>
    /// The state enum is passed by value, as in the OnStateChanged event method.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPatternBitmapExEvents_OnStateChangedEventHandler([global::System.Runtime.InteropServices.In] global::Rendario.XT.Instrument.gen.enPatternState State);

    /// <summary>
    /// Circle shape interface that extends IPatternShapeEx and redeclares Clone under DispId 18, as
    /// the bitmap interface does.
    /// </summary>
    [global::System.Runtime.InteropServices.Guid("6BD4DD8B-78D4-4D9D-B114-6A1631AD952F")]
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(4160)]
    public interface IPatternCircleEx : IPatternShapeEx
    {
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.DispId(18)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new global::Rendario.XT.Instrument.gen.IPatternShape Clone();
        /// <summary>
        /// Each setting is a read-only property that returns a parameter object. The circle has
        /// radial and tangential overlap and pitch as well as X and Y ones, and declaration order
        /// fixes their vtable slots.
        /// </summary>
        Rendario.XT.Instrument.gen.ParameterFillStyle FillStyle { get; }
        Rendario.XT.Common.gen.ParameterFloat InnerDiameter { get; }
        Rendario.XT.Common.gen.ParameterFloat OuterDiameter { get; }
        Rendario.XT.Common.gen.ParameterFloat OverlapRadial { get; }
        Rendario.XT.Common.gen.ParameterFloat OverlapTangential { get; }
        Rendario.XT.Common.gen.ParameterFloat OverlapX { get; }
        Rendario.XT.Common.gen.ParameterFloat OverlapY { get; }
        Rendario.XT.Common.gen.ParameterFloat PitchRadial { get; }
        Rendario.XT.Common.gen.ParameterFloat PitchTangential { get; }
        Rendario.XT.Common.gen.ParameterFloat PitchX { get; }
        Rendario.XT.Common.gen.ParameterFloat PitchY { get; }
        /// <summary>
        /// Scan direction and scan type return their own parameter types from the instrument
        /// namespace, not plain numbers.
        /// </summary>
        Rendario.XT.Instrument.gen.ParameterCircularScanDirection ScanDirection { get; }
        Rendario.XT.Instrument.gen.ParameterCircularScanType ScanType { get; }
        /// <summary>
        /// Area is declared last, after the scan settings, so it sits in the final slot of this
        /// interface.
        /// </summary>
        Rendario.XT.Common.gen.ParameterFloat Area { get; }
    }

    /// <summary>
    /// Same three events with the same DispIds as the bitmap events, for circle patterns.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(4096)]
    [global::System.Runtime.InteropServices.InterfaceType(2)]
    [global::System.Runtime.InteropServices.Guid("336874DB-2715-4DF7-9E84-FE77A69E9B7A")]
    public interface IPatternCircleExEvents
    {
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnError([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Error)] int Error);

        /// <summary>
        /// The extra suppression covers argument validation, which an interface method cannot do.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Interfaces cannot be validated")]
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnApplicationChanged([global::System.Runtime.InteropServices.In][global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "p", Justification = "OnApplicationChanged event arg must match IDL definition.")][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pApplication);

        [global::System.Runtime.InteropServices.DispId(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnStateChanged([global::System.Runtime.InteropServices.In] global::Rendario.XT.Instrument.gen.enPatternState State);
    }

    /// <summary>
    /// Matches the circle OnApplicationChanged signature and stays hidden from COM.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPatternCircleExEvents_OnApplicationChangedEventHandler([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pApplication);

    /// <summary>
    /// Error handler for circle events; the int is an HRESULT-style code.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPatternCircleExEvents_OnErrorEventHandler([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Error)] int Error);

    /// <summary>
    /// State handler for circle events, taking the enum by value.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPatternCircleExEvents_OnStateChangedEventHandler([global::System.Runtime.InteropServices.In] global::Rendario.XT.Instrument.gen.enPatternState State);

    /// <summary>
    /// Cleaning cross-section adds no members beyond the redeclared Clone, so its other settings
    /// come from IPatternRectangleBaseEx.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("61D3C090-C44B-4D0D-ABBC-1FBA35B8D20E")]
    [global::System.Runtime.InteropServices.TypeLibType(4160)]
    public interface IPatternCleaningCrossSectionEx : IPatternRectangleBaseEx
    {
        /// <summary>
        /// As in the other shape interfaces, Clone sits at DispId 18 and returns an IPatternShape.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.DispId(18)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new global::Rendario.XT.Instrument.gen.IPatternShape Clone();
    }

    /// <summary>
    /// Dispinterface for cleaning cross-section events, using the same DispIds 1 to 3 as the circle
    /// and bitmap events.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("F3C4C481-B476-488D-B2EE-9C760DD07521")]
    [global::System.Runtime.InteropServices.InterfaceType(2)]
    [global::System.Runtime.InteropServices.TypeLibType(4096)]
    public interface IPatternCleaningCrossSectionExEvents
    {
        /// <summary>
        /// Reports errors as an HRESULT-style int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnError([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Error)] int Error);

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Interfaces cannot be validated")]
        void OnApplicationChanged([global::System.Runtime.InteropServices.In][global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "p", Justification = "OnApplicationChanged event arg must match IDL definition.")][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pApplication);

        /// <summary>
        /// Reports the new pattern state by value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnStateChanged([global::System.Runtime.InteropServices.In] global::Rendario.XT.Instrument.gen.enPatternState State);
    }

    /// <summary>
    /// Managed handler for application changes from a cleaning cross-section. Like every delegate
    /// in this file it is marked ComVisible(false).
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPatternCleaningCrossSectionExEvents_OnApplicationChangedEventHandler([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pApplication);

    /// <summary>
    /// Error handler whose Error marshaling matches OnError in the events interface above.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPatternCleaningCrossSectionExEvents_OnErrorEventHandler([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Error)] int Error);

    /// <summary>
    /// The last handler type; its parameter matches OnStateChanged exactly, so a method with the
    /// same signature can be passed for it.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPatternCleaningCrossSectionExEvents_OnStateChangedEventHandler([global::System.Runtime.InteropServices.In] global::Rendario.XT.Instrument.gen.enPatternState State);
}

#pragma warning restore CS1591
