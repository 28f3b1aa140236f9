/*
 * Bridges COM connection-point events for several kinds of pattern object to .NET delegates. Each
 * event provider wraps a COM object's connection-point container and finds the connection point
 * only when the first handler is added. Every add then registers a new sink helper through Advise
 * and keeps that helper, together with its cookie, in a list. The sink helpers are the objects the
 * COM source calls back; each one made by an add carries a single delegate and forwards only that
 * event. A remove unadvises the first helper whose delegate equals the handler, and once none are
 * left it releases the connection point so that a later add starts over.
 */
namespace Rendario.XT.ViewServer.gen
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security.Permissions;
    using System.Threading;
    using Rendario.XT.Instrument.gen;

    internal sealed partial class IPatternLineExEvents_EventProvider : IPatternLineExEvents_Event, IDisposable
    {
        /// <summary>
        /// COM object given to the constructor, seen as a connection-point container. It is kept
        /// for the provider's whole life and is queried again each time Init runs after the last
        /// handler was removed.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per successful add, in add order. It is null before the first add and
        /// again after the last helper is removed, and the remove methods treat null as nothing to
        /// remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Also serves as the initialized flag: the add methods call Init whenever it is null, so
        /// this field and the helper list are created and cleared together.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Asks the container for the connection point of the event interface identified below and
        /// starts an empty helper list. The ComTypes FindConnectionPoint signature turns a failing
        /// HRESULT into an exception, so on failure neither field is set and the next add retries.
        /// </summary>
        private void Init()
        {
            IConnectionPoint point;
            // Interface ID of the outgoing event interface this provider subscribes to; it must
            // match a connection point the COM object exposes.
            Guid riid = new Guid(new byte[] { 0xb0, 0x24, 0x65, 0xc9, 0x75, 0x7c, 0x92, 0x4c, 0x95, 0x45, 10, 0xe5, 190, 0xb5, 0xa3, 0xfb });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each add, whatever its event, creates its own helper and its own Advise connection, so
        /// the source calls every helper on every event and each helper ignores the events it has
        /// no delegate for. Adding the same handler twice yields two helpers, and the handler then
        /// runs twice per event.
        /// </summary>
        public void add_OnError(IPatternLineExEvents_OnErrorEventHandler handler)
        {
            // Locks on the provider object itself so that adds and removes cannot interleave on
            // the shared list and connection point; the finally block releases the lock even when
            // Init or Advise throws.
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPatternLineExEvents_SinkHelper helper = new IPatternLineExEvents_SinkHelper();
                int cookie = 0;
                // The cookie is needed later by Unadvise. The helper joins the list only after
                // Advise returns, so a throwing Advise leaves no entry behind.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_OnError, except that the new helper carries the application-changed
        /// delegate.
        /// </summary>
        public void add_OnApplicationChanged(IPatternLineExEvents_OnApplicationChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPatternLineExEvents_SinkHelper helper = new IPatternLineExEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnApplicationChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps again, with the new helper carrying the state-changed delegate.
        /// </summary>
        public void add_OnStateChanged(IPatternLineExEvents_OnStateChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPatternLineExEvents_SinkHelper helper = new IPatternLineExEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnStateChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Looks up a non-public instance method named Finalize by reflection and runs it on this
        /// object, then GC.SuppressFinalize stops the runtime from finalizing the object later. It
        /// does not take the lock used by add and remove.
        /// </summary>
        public void Dispose()
        {
            typeof(IPatternLineExEvents_EventProvider).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only stores the container; no COM call happens until a handler is added. The cast throws
        /// InvalidCastException if the object does not implement IConnectionPointContainer.
        /// </summary>
        public IPatternLineExEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// Removes at most one helper: the first in add order whose error delegate equals the
        /// handler by Delegate.Equals, meaning the same target and method. A handler that was never
        /// added, or a call made before any add, changes nothing.
        /// </summary>
        public void remove_OnError(IPatternLineExEvents_OnErrorEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // Count is read before RemoveAt, so after a match "count <= 1" means this
                    // helper was the only one and the list is now empty.
                    int count = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            IPatternLineExEvents_SinkHelper helper = (IPatternLineExEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Helpers created for the other two events have a null error delegate
                            // and are passed over here.
                            if ((helper.m_OnErrorDelegate != null) && helper.m_OnErrorDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                // Unadvise takes the cookie saved at add time and ends that
                                // connection, so the source stops calling this helper.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: after one add, count is 1, so removing that handler
                                // releases the connection point and clears both fields, and the
                                // next add calls Init again. With three helpers only the matching
                                // entry goes and the connection stays open.
                                if (count <= 1)
                                {
                                    // Drops the runtime wrapper's reference to the connection
                                    // point before the field is cleared; the container itself is
                                    // not released.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Stops at the first match, so a handler added twice needs two
                                // removes.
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search and teardown as remove_OnError, matching on the application-changed
        /// delegate.
        /// </summary>
        public void remove_OnApplicationChanged(IPatternLineExEvents_OnApplicationChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            IPatternLineExEvents_SinkHelper helper = (IPatternLineExEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_OnApplicationChangedDelegate != null) && helper.m_OnApplicationChangedDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search and teardown, matching on the state-changed delegate.
        /// </summary>
        public void remove_OnStateChanged(IPatternLineExEvents_OnStateChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            IPatternLineExEvents_SinkHelper helper = (IPatternLineExEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_OnStateChangedDelegate != null) && helper.m_OnStateChangedDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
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
                Monitor.Exit(this);
            }
        }
    }

    /// <summary>
    /// Object the COM source calls through IPatternCircleExEvents; each call goes to the matching
    /// delegate when one is set. ClassInterfaceType.None exposes only the implemented event
    /// interface to COM, and FHidden marks the type hidden in the type library.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPatternCircleExEvents_SinkHelper : IPatternCircleExEvents
    {
        /// <summary>
        /// Helpers made by the circle provider get exactly one of these three delegates; the other
        /// two stay null.
        /// </summary>
        public IPatternCircleExEvents_OnErrorEventHandler m_OnErrorDelegate;
        public IPatternCircleExEvents_OnApplicationChangedEventHandler m_OnApplicationChangedDelegate;
        public IPatternCircleExEvents_OnStateChangedEventHandler m_OnStateChangedDelegate;
        /// <summary>
        /// Connection cookie returned by Advise. The provider stores it here and passes it back to
        /// Unadvise; it is 0 until then.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Internal, so helpers can only be created within this assembly. A new helper forwards
        /// nothing until the provider assigns a delegate.
        /// </summary>
        internal IPatternCircleExEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnErrorDelegate = null;
            this.m_OnApplicationChangedDelegate = null;
            this.m_OnStateChangedDelegate = null;
        }

        /// <summary>
        /// A null delegate means this helper was registered for another event, so the call returns
        /// quietly.
        /// </summary>
        public void OnApplicationChanged(object newApplication)
        {
            if (this.m_OnApplicationChangedDelegate != null)
            {
                this.m_OnApplicationChangedDelegate(newApplication);
            }
        }

        /// <summary>
        /// The flags are passed to the handler unchanged.
        /// </summary>
        public void OnError(int errorFlags)
        {
            if (this.m_OnErrorDelegate != null)
            {
                this.m_OnErrorDelegate(errorFlags);
            }
        }

        /// <summary>
        /// Forwards the new state value as received from the source.
        /// </summary>
        public void OnStateChanged(enPatternState newState)
        {
            if (this.m_OnStateChangedDelegate != null)
            {
                this.m_OnStateChangedDelegate(newState);
            }
        }
    }

    internal sealed partial class IPatternCircleExEvents_EventProvider : IPatternCircleExEvents_Event, IDisposable
    {
        /// <summary>
        /// Same fields and lifecycle as the line provider: the container is kept, and the list and
        /// connection point exist only while at least one circle handler is registered.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the circle event connection point and resets the helper list. It runs again after
        /// the last handler has been removed.
        /// </summary>
        private void Init()
        {
            IConnectionPoint point;
            // Interface ID of the circle event interface; if the container exposes no connection
            // point for it, FindConnectionPoint throws and the add fails.
            Guid riid = new Guid(new byte[] { 0xdb, 0x74, 0x68, 0x33, 0x15, 0x27, 0xf7, 0x4d, 0x9e, 0x84, 0xfe, 0x77, 0xa6, 0x9e, 0x9b, 0x7a });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes one error handler through a new helper and its own Advise cookie; duplicates
        /// produce separate subscriptions.
        /// </summary>
        public void add_OnError(IPatternCircleExEvents_OnErrorEventHandler handler)
        {
            // Serializes this call with the other adds and removes on the same provider.
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPatternCircleExEvents_SinkHelper helper = new IPatternCircleExEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Like add_OnError, but the helper holds the application-changed delegate.
        /// </summary>
        public void add_OnApplicationChanged(IPatternCircleExEvents_OnApplicationChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPatternCircleExEvents_SinkHelper helper = new IPatternCircleExEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnApplicationChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Like add_OnError, but the helper holds the state-changed delegate.
        /// </summary>
        public void add_OnStateChanged(IPatternCircleExEvents_OnStateChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPatternCircleExEvents_SinkHelper helper = new IPatternCircleExEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnStateChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Runs the Finalize method found by reflection, then suppresses later finalization of this
        /// object.
        /// </summary>
        public void Dispose()
        {
            typeof(IPatternCircleExEvents_EventProvider).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Nothing is connected yet; the cast fails at once if the object is not a connection-point
        /// container.
        /// </summary>
        public IPatternCircleExEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// Unadvises and drops the first helper whose error delegate equals the handler; with no
        /// list, no helpers, or no match, nothing happens.
        /// </summary>
        public void remove_OnError(IPatternCircleExEvents_OnErrorEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // Captured before removal; a value of 1 at a match means the list has just
                    // become empty.
                    int count = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            IPatternCircleExEvents_SinkHelper helper = (IPatternCircleExEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_OnErrorDelegate != null) && helper.m_OnErrorDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Last helper gone: release the connection point and null both
                                // fields so the next add re-initializes.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern for application-changed handlers, including the release when the last
        /// helper goes.
        /// </summary>
        public void remove_OnApplicationChanged(IPatternCircleExEvents_OnApplicationChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            IPatternCircleExEvents_SinkHelper helper = (IPatternCircleExEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_OnApplicationChangedDelegate != null) && helper.m_OnApplicationChangedDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern for state-changed handlers.
        /// </summary>
        public void remove_OnStateChanged(IPatternCircleExEvents_OnStateChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            IPatternCircleExEvents_SinkHelper helper = (IPatternCircleExEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_OnStateChangedDelegate != null) && helper.m_OnStateChangedDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Here count refers to every helper, whatever its event, so the
                                // connection stays while handlers for other events remain.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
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
                Monitor.Exit(this);
            }
        }
    }

    /// <summary>
    /// Sink for IPatternGroupExEvents, which receives only error and application-changed calls, so
    /// it has no state delegate. The delegates it stores use the IPatternShapeExEvents handler
    /// types.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPatternGroupExEvents_SinkHelper : IPatternGroupExEvents
    {
        /// <summary>
        /// At most one of these two delegates is set on a helper made by the group provider.
        /// </summary>
        public IPatternShapeExEvents_OnErrorEventHandler m_OnErrorDelegate;
        public IPatternShapeExEvents_OnApplicationChangedEventHandler m_OnApplicationChangedDelegate;
        /// <summary>
        /// Advise cookie assigned by the provider; it identifies this helper's connection for
        /// Unadvise.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Starts with no delegates, so it ignores every call until the provider fills one in.
        /// </summary>
        internal IPatternGroupExEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnErrorDelegate = null;
            this.m_OnApplicationChangedDelegate = null;
        }

        /// <summary>
        /// Ignored when this helper was created for error events.
        /// </summary>
        public void OnApplicationChanged(object newApplication)
        {
            if (this.m_OnApplicationChangedDelegate != null)
            {
                this.m_OnApplicationChangedDelegate(newApplication);
            }
        }

        /// <summary>
        /// Ignored when this helper was created for application-changed events.
        /// </summary>
        public void OnError(int errorFlags)
        {
            if (this.m_OnErrorDelegate != null)
            {
                this.m_OnErrorDelegate(errorFlags);
            }
        }
    }

    internal sealed partial class IPatternGroupExEvents_EventProvider : IPatternGroupExEvents_Event, IDisposable
    {
        /// <summary>
        /// Group provider state; it has the same roles as the other providers but supports only two
        /// events.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the group event connection point on the stored container and starts a fresh
        /// helper list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint point;
            // Interface ID of the group event interface that the connection point must expose.
            Guid riid = new Guid(new byte[] { 0x16, 0x98, 30, 0x67, 0xcb, 0x13, 0x4f, 0x49, 0x92, 0x6a, 0x19, 90, 0x6a, 50, 2, 0x75 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Takes an IPatternShapeExEvents error handler and wraps it in a group sink helper with
        /// its own connection.
        /// </summary>
        public void add_OnError(IPatternShapeExEvents_OnErrorEventHandler handler)
        {
            // Provider-wide lock shared by all adds and removes.
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPatternGroupExEvents_SinkHelper helper = new IPatternGroupExEvents_SinkHelper();
                int cookie = 0;
                // If Advise throws, no cookie is kept and the helper is not added to the list.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same as add_OnError, but for the application-changed delegate.
        /// </summary>
        public void add_OnApplicationChanged(IPatternShapeExEvents_OnApplicationChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPatternGroupExEvents_SinkHelper helper = new IPatternGroupExEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnApplicationChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Invokes the reflected Finalize method, then tells the runtime not to finalize this
        /// object again.
        /// </summary>
        public void Dispose()
        {
            typeof(IPatternGroupExEvents_EventProvider).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Stores the container only; the first add opens the connection.
        /// </summary>
        public IPatternGroupExEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// Removes the first helper whose error delegate equals the handler; when it was the last
        /// helper of either kind, the connection point is released.
        /// </summary>
        public void remove_OnError(IPatternShapeExEvents_OnErrorEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // Read before RemoveAt, so 1 at a match means nothing is left.
                    int count = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            IPatternGroupExEvents_SinkHelper helper = (IPatternGroupExEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_OnErrorDelegate != null) && helper.m_OnErrorDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                // Ends this helper's connection using the cookie recorded when it
                                // was added.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Only one helper is removed per call.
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Mirror of remove_OnError for application-changed delegates.
        /// </summary>
        public void remove_OnApplicationChanged(IPatternShapeExEvents_OnApplicationChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            IPatternGroupExEvents_SinkHelper helper = (IPatternGroupExEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_OnApplicationChangedDelegate != null) && helper.m_OnApplicationChangedDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // Release happens only when this removal empties the list.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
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
                Monitor.Exit(this);
            }
        }
    }

    /// <summary>
    /// Object the COM source calls through IPatternStreamFileExEvents for error, application and
    /// state events; each call reaches a handler only if its delegate is set. COM sees just the
    /// event interface, and the type is hidden in the type library.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class IPatternStreamFileExEvents_SinkHelper : IPatternStreamFileExEvents
    {
        /// <summary>
        /// The provider assigns exactly one of the three delegates per helper.
        /// </summary>
        public IPatternStreamFileExEvents_OnErrorEventHandler m_OnErrorDelegate;
        public IPatternStreamFileExEvents_OnApplicationChangedEventHandler m_OnApplicationChangedDelegate;
        public IPatternStreamFileExEvents_OnStateChangedEventHandler m_OnStateChangedDelegate;
        /// <summary>
        /// Cookie from Advise, needed to unsubscribe this helper.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Empty helper; it stays inert until the provider stores a delegate.
        /// </summary>
        internal IPatternStreamFileExEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnErrorDelegate = null;
            this.m_OnApplicationChangedDelegate = null;
            this.m_OnStateChangedDelegate = null;
        }

        /// <summary>
        /// No-op on helpers registered for other events.
        /// </summary>
        public void OnApplicationChanged(object newApplication)
        {
            if (this.m_OnApplicationChangedDelegate != null)
            {
                this.m_OnApplicationChangedDelegate(newApplication);
            }
        }

        /// <summary>
        /// Passes the error flags through unchanged.
        /// </summary>
        public void OnError(int errorFlags)
        {
            if (this.m_OnErrorDelegate != null)
            {
                this.m_OnErrorDelegate(errorFlags);
            }
        }

        /// <summary>
        /// Forwards the state from the source without translating it.
        /// </summary>
        public void OnStateChanged(enPatternState newState)
        {
            if (this.m_OnStateChangedDelegate != null)
            {
                this.m_OnStateChangedDelegate(newState);
            }
        }
    }

    internal sealed partial class IPatternStreamFileExEvents_EventProvider : IPatternStreamFileExEvents_Event, IDisposable
    {
        /// <summary>
        /// Stream-file provider state: the container for its lifetime, plus a list and connection
        /// point that exist only while handlers are registered.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the stream-file event connection point and creates an empty helper list; a
        /// throwing lookup leaves the provider uninitialized.
        /// </summary>
        private void Init()
        {
            IConnectionPoint point;
            // Interface ID of the stream-file event interface; it must match what the container
            // exposes.
            Guid riid = new Guid(new byte[] { 
                0x7e, 0xef, 0x59, 0x41, 0x66, 0xf1, 0xb7, 0x4b, 0x91, 0xeb, 0xd1, 0x8e, 0xff, 0x97, 0xef, 
                0x39
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each call adds a separate Advise connection and helper, even for a handler already
        /// added.
        /// </summary>
        public void add_OnError(IPatternStreamFileExEvents_OnErrorEventHandler handler)
        {
            // Guards the shared list and connection point against concurrent add and remove calls.
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPatternStreamFileExEvents_SinkHelper helper = new IPatternStreamFileExEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// As add_OnError, with the application-changed delegate on the helper.
        /// </summary>
        public void add_OnApplicationChanged(IPatternStreamFileExEvents_OnApplicationChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPatternStreamFileExEvents_SinkHelper helper = new IPatternStreamFileExEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnApplicationChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// As add_OnError, with the state-changed delegate on the helper.
        /// </summary>
        public void add_OnStateChanged(IPatternStreamFileExEvents_OnStateChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPatternStreamFileExEvents_SinkHelper helper = new IPatternStreamFileExEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnStateChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Calls Finalize by reflection, then suppresses finalization so it is not repeated later
        /// by the runtime.
        /// </summary>
        public void Dispose()
        {
            typeof(IPatternStreamFileExEvents_EventProvider).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Keeps the container without contacting it; a non-container argument fails the cast here.
        /// </summary>
        public IPatternStreamFileExEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// Looks for the first helper whose error delegate equals the handler, unadvises it and
        /// removes it; if none matches, nothing changes.
        /// </summary>
        public void remove_OnError(IPatternStreamFileExEvents_OnErrorEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            IPatternStreamFileExEvents_SinkHelper helper = (IPatternStreamFileExEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_OnErrorDelegate != null) && helper.m_OnErrorDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                // The source stops calling this helper once its cookie is
                                // unadvised.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: with two helpers, removing one leaves count at 2 here,
                                // so the connection stays; removing the remaining one later finds
                                // count 1 and releases it.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same removal for application-changed handlers.
        /// </summary>
        public void remove_OnApplicationChanged(IPatternStreamFileExEvents_OnApplicationChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            IPatternStreamFileExEvents_SinkHelper helper = (IPatternStreamFileExEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_OnApplicationChangedDelegate != null) && helper.m_OnApplicationChangedDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same removal for state-changed handlers.
        /// </summary>
        public void remove_OnStateChanged(IPatternStreamFileExEvents_OnStateChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            IPatternStreamFileExEvents_SinkHelper helper = (IPatternStreamFileExEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_OnStateChangedDelegate != null) && helper.m_OnStateChangedDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    // Nulling the list marks the provider as empty, so later
                                    // removes return at once and the next add re-runs Init.
                                    this.m_aEventSinkHelpers = null;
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
                Monitor.Exit(this);
            }
        }
    }

    /// <summary>
    /// Sink for IPatternRectangleExEvents calls. It has the same shape as the circle and
    /// stream-file sinks: three optional delegates and a cookie, and it exposes only the event
    /// interface to COM.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class IPatternRectangleExEvents_SinkHelper : IPatternRectangleExEvents
    {
        /// <summary>
        /// Whichever delegate is set decides which event this helper forwards; the others remain
        /// null.
        /// </summary>
        public IPatternRectangleExEvents_OnErrorEventHandler m_OnErrorDelegate;
        public IPatternRectangleExEvents_OnApplicationChangedEventHandler m_OnApplicationChangedDelegate;
        public IPatternRectangleExEvents_OnStateChangedEventHandler m_OnStateChangedDelegate;
        /// <summary>
        /// Advise cookie for this helper's connection; 0 until assigned.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// All delegates start null, so nothing is forwarded until one is assigned.
        /// </summary>
        internal IPatternRectangleExEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnErrorDelegate = null;
            this.m_OnApplicationChangedDelegate = null;
            this.m_OnStateChangedDelegate = null;
        }

        /// <summary>
        /// Returns without action when no application-changed delegate is set.
        /// </summary>
        public void OnApplicationChanged(object newApplication)
        {
            if (this.m_OnApplicationChangedDelegate != null)
            {
                this.m_OnApplicationChangedDelegate(newApplication);
            }
        }

        /// <summary>
        /// Error flags go to the handler exactly as the source sent them.
        /// </summary>
        public void OnError(int errorFlags)
        {
            if (this.m_OnErrorDelegate != null)
            {
                this.m_OnErrorDelegate(errorFlags);
            }
        }

        /// <summary>
        /// Delivers the new pattern state only if a state-changed delegate is present.
        /// </summary>
        public void OnStateChanged(enPatternState newState)
        {
            if (this.m_OnStateChangedDelegate != null)
            {
                this.m_OnStateChangedDelegate(newState);
            }
        }
    }
}
