/*
 * Keeps managed subscriptions to _IConnectorEvents in step with the unmanaged object's COM
 * connection point. Each add method locks the provider, loads the connection point on first use
 * through Init, and creates one sink helper per handler. It registers that sink with Advise and
 * stores the returned cookie and the handler in a list that both events share. Each remove method
 * finds the first sink holding an equal handler for its event, drops it and calls Unadvise. When
 * the last sink of either kind goes, the connection point is released and both fields return to
 * null, so the next add runs Init again.
 */
namespace Rendario.XT.Gui.gen
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    // The _IConnectorEvents_EventProvider provides the event management mechanism for 
    // the events for the _IConnectorEvents interface. An implementation of the 
    // _IConnectorEvents_Event interface communicates with the container's 
    // IConnectionPointContainer interface to Advise/Unadvise each of its Sinks
    // implemented, as _IConnectorEvents_SinkHelper instances, for the source interface 
    // with the container.
    sealed partial class _IConnectorEvents_EventProvider : _IConnectorEvents_Event, IDisposable
    {
        // Source interface
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Reference to the connectionPointContainer object
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        
        // Event list
        private System.Collections.ArrayList m_aEventSinkHelpers;

        // Load the connection point for this interface.
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp;

            // The GUID is the same as _IConnectorEvents's GuidAttribute. The container is held
            // only weakly, so Init must run while that container is still reachable elsewhere, or
            // Target is null.
            System.Guid tmpGuid = new System.Guid("4929EDD1-83A3-4C79-A43C-2DA18C933042");
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpGuid, out tmp);

            // Stored only after FindConnectionPoint returns; if it throws, m_ConnectionPoint stays
            // null and the next add tries Init again.
            this.m_ConnectionPoint = tmp;

            // Each Init starts an empty list; after the first add, Init runs again only once the
            // last sink has been removed and the list set to null.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Subscribing the same delegate twice creates two sinks with separate cookies, so the
        /// handler runs twice per event until it has been removed twice.
        /// </summary>
        public void add_OnImageChanged(_IConnectorEvents_OnImageChangedEventHandler handler)
        {
            _IConnectorEvents_SinkHelper sinkHelper;
            int cookie;
            object objlock = this;
            bool lockTaken = false;
            try
            {
                // Locking on this serialises all four add and remove methods, so Init, Advise and
                // the list update happen together; lockTaken tells finally whether there is a lock
                // to exit.
                System.Threading.Monitor.Enter(objlock = this, ref lockTaken);
                // Make sure everything is initialized
                if( this.m_ConnectionPoint == null )
                {
                    this.Init();
                }

                // Create a new sink and register it with the 
                // connection point
                sinkHelper = new _IConnectorEvents_SinkHelper();
                cookie = 0;
                // If Advise throws, the sink never reaches the list and finally still releases the
                // lock.
                this.m_ConnectionPoint.Advise( sinkHelper, out cookie );
                sinkHelper.m_dwCookie = cookie;
                // An event fired between Advise and this line reaches a sink with no delegate and
                // is ignored, because the sink checks for null.
                sinkHelper.m_OnImageChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add( sinkHelper );
            }
            finally
            {
                if (lockTaken) System.Threading.Monitor.Exit(objlock);
            }
        }

        /// <summary>
        /// Delegate.Equals compares target and method, so a fresh delegate built from the same
        /// method and object removes a matching subscription; an unknown handler or a null list
        /// changes nothing.
        /// </summary>
        public void remove_OnImageChanged(_IConnectorEvents_OnImageChangedEventHandler handler)
        {
            _IConnectorEvents_SinkHelper eventSinkHelper;
            int iEvent;
            int numEventSinkHelpers;
            object objlock = this;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(objlock = this, ref lockTaken);
                if(this.m_aEventSinkHelpers != null)
                {
                    // The count is taken before removal. Example: with one OnImageChanged sink and
                    // one FullFrameModeChanged sink the count is 2, so removing either keeps the
                    // connection point; removing the other then reads 1 and releases it.
                    numEventSinkHelpers = this.m_aEventSinkHelpers.Count;
                    for( iEvent = 0; iEvent < numEventSinkHelpers; iEvent++ )
                    {
                        eventSinkHelper = (_IConnectorEvents_SinkHelper) this.m_aEventSinkHelpers[iEvent];
                        if( (eventSinkHelper.m_OnImageChangedDelegate != null) &&
                            (eventSinkHelper.m_OnImageChangedDelegate.Equals(handler) == true) )
                        {
                            // Only the first match is removed and the loop breaks at once, so the
                            // index shift caused by RemoveAt never matters.
                            this.m_aEventSinkHelpers.RemoveAt( iEvent );
                            this.m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );

                            if( numEventSinkHelpers == 1 )
                            {
                                // Drops the runtime wrapper's reference to the connection point;
                                // with both fields null the provider is back in its initial state.
                                Marshal.ReleaseComObject(m_ConnectionPoint);

                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken) System.Threading.Monitor.Exit(objlock);
            }
        }

        /// <summary>
        /// Same steps as add_OnImageChanged, but the handler goes in the sink's
        /// FullFrameModeChanged slot; the other slot stays null, so each sink answers only one
        /// event.
        /// </summary>
        public void add_FullFrameModeChanged(_IConnectorEvents_FullFrameModeChangedEventHandler handler)
        {
            _IConnectorEvents_SinkHelper sinkHelper;
            int cookie;
            object objlock = this;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(objlock = this, ref lockTaken);
                // Make sure everything is initialized
                if( this.m_ConnectionPoint == null )
                {
                    this.Init();
                }

                // Create a new sink and register it with the 
                // connection point
                sinkHelper = new _IConnectorEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise( sinkHelper, out cookie );
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_FullFrameModeChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add( sinkHelper );
            }
            finally
            {
                if (lockTaken) System.Threading.Monitor.Exit(objlock);
            }
        }

        /// <summary>
        /// Same search as remove_OnImageChanged, checking only the FullFrameModeChanged slot;
        /// because the list and connection point are shared, removing the last sink of either kind
        /// releases the connection point.
        /// </summary>
        public void remove_FullFrameModeChanged(_IConnectorEvents_FullFrameModeChangedEventHandler handler)
        {
            _IConnectorEvents_SinkHelper eventSinkHelper;
            int iEvent;
            int numEventSinkHelpers;
            object objlock = this;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(objlock = this, ref lockTaken);
                if(this.m_aEventSinkHelpers != null)
                {
                    numEventSinkHelpers = this.m_aEventSinkHelpers.Count;
                    for( iEvent = 0; iEvent < numEventSinkHelpers; iEvent++ )
                    {
                        eventSinkHelper = (_IConnectorEvents_SinkHelper) this.m_aEventSinkHelpers[iEvent];
                        if( (eventSinkHelper.m_FullFrameModeChangedDelegate != null) &&
                            (eventSinkHelper.m_FullFrameModeChangedDelegate.Equals(handler) == true) )
                        {
                            this.m_aEventSinkHelpers.RemoveAt( iEvent );
                            this.m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );

                            if( numEventSinkHelpers == 1 )
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);

                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken) System.Threading.Monitor.Exit(objlock);
            }
        }

        /// <summary>
        /// Only stores the container; the connection point is looked up lazily on the first add.
        /// </summary>
        public _IConnectorEvents_EventProvider(object connectionPointContainer)
        {
            // The cast throws InvalidCastException here if the object lacks
            // IConnectionPointContainer; false means the weak reference stops tracking the object
            // once it is finalized.
            this.m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
        }

        public void Dispose()
        {
            // Runs the class's Finalize logic immediately, and GC.SuppressFinalize then stops the
            // collector from running it a second time.
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
