/*
 * Connects .NET event handlers to a COM connection point found on a container object. Each handler
 * added to any of the events is wrapped in its own sink helper that is registered with the
 * connection point through Advise, and the returned cookie is kept with that helper. Removing a
 * handler looks up the first helper holding an equal delegate for that event, unregisters it with
 * Unadvise, and releases the connection point once no helpers are left. The connection point and
 * the helper list are shared by all events, are created lazily by Init on the first add, and every
 * add and remove accessor locks this instance while it reads or changes them.
 */
using System;
using Rendario.Imaging.gen;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Threading;

namespace Rendario.Imaging.gen
{
  internal sealed partial class ILayerMgrEvents_EventProvider : ILayerMgrEvents_Event , IDisposable
  {
    // 
    // Fields
    // 
    
      private WeakReference m_wkConnectionPointContainer;

      /// <summary>
      /// Sink helpers for all events in one list, in the order they were added; null before the
      /// first add and again after the last helper is removed, so its count covers every event kind
      /// together.
      /// </summary>
      private ArrayList m_aEventSinkHelpers;

      /// <summary>
      /// Connection point obtained from the container by Init; null means no subscription is
      /// active, and the add accessors test it to decide whether Init must run first.
      /// </summary>
      private IConnectionPoint m_ConnectionPoint;
    


    // 
    // Methods
    // 

    private void Init()
    {
      // Init is only reached from add accessors that have already seen m_ConnectionPoint as null,
      // and it runs while this instance is locked.
      IConnectionPoint connectionPoint = null;
      // The interface ID for FindConnectionPoint is built from a fixed 16-byte array; it has to
      // match the event interface that the container exposes.
      Guid iid = new Guid( new byte[]{224,198,98,187,14,102,70,73,130,250,224,185,62,174,53,96} );
      ((IConnectionPointContainer) m_wkConnectionPointContainer.Target).FindConnectionPoint(ref iid,out connectionPoint);
      // Assigned only after FindConnectionPoint returns, so a failed lookup leaves
      // m_ConnectionPoint null and the next add tries Init again.
      m_ConnectionPoint = connectionPoint;
      // A new empty list is created on every Init, which discards nothing because Init only runs
      // when the previous list was set to null along with the connection point.
      m_aEventSinkHelpers = new ArrayList();
      return;
    }

    
    // 
    // ILayerMgrEvents_Event Interface
    // 
    
    public event ILayerMgrEvents_OnLButtonDblClickEventHandler OnLButtonDblClick
    {
      // Each add registers a separate sink with the connection point, even when the same delegate
      // is added more than once, so two adds of one handler produce two Advise calls and two
      // helpers.
      add
      {
        bool lockTaken = false;
        try
        {
          // Passing lockTaken by ref lets Monitor.Enter record whether the lock was really
          // acquired, so the finally block releases it only in that case, even if Enter itself is
          // interrupted by an exception.
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          // Lazy setup: the first subscription to any event, or the first one after the last
          // removal, looks up the connection point and creates the helper list.
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          // Advise hands the new helper to the COM source and returns a cookie that identifies
          // this one registration; if Advise throws, the helper is never added to the list and the
          // finally block still releases the lock.
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          // Only this event's delegate field is assigned on the new helper, which is what lets the
          // remove accessors tell helpers for different events apart in the shared list.
          eventSinkHelper.m_OnLButtonDblClickDelegate = value;
          // The helper is added to the list only after Advise succeeds, so every helper in the
          // list has a cookie that was returned by the connection point.
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      // Remove walks the shared list from index 0, handles only the first helper whose delegate
      // for this event equals the value, and does nothing if the list is null or no helper
      // matches.
      remove
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          if (m_aEventSinkHelpers != null)
          {
            // count is read before any removal, so it still includes the helper that may be
            // removed below; that is why the release test further down compares it with 1.
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                // The null check skips helpers whose field for this event is unset, such as
                // helpers that were registered through a different event's add accessor.
                if (eventSinkHelper.m_OnLButtonDblClickDelegate!=null&&eventSinkHelper.m_OnLButtonDblClickDelegate.Equals(value) != false)
                {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  // With count equal to 1 the list has just become empty, so the connection point
                  // is released and both shared fields are cleared; with count 2 one helper
                  // remains and the connection point stays.
                  if (count <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  // Breaking right after RemoveAt stops the loop before the shifted indices could
                  // be read, so at most one helper is removed per call.
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnLButtonDblClick 
    
    public event ILayerMgrEvents_OnLButtonDownEventHandler OnLButtonDown
    {
      // Adding the same handler twice gives two helpers with equal delegates; a later remove drops
      // only the earlier of the two, so a second remove is needed to stop both.
      add
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          // Every add makes its own Advise call, so with n handlers attached across all events the
          // connection point holds n separate registrations, each with its own cookie.
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          eventSinkHelper.m_OnLButtonDownDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          // When no add has happened yet, or all helpers were removed, the list is null and the
          // accessor returns without touching the connection point.
          if (m_aEventSinkHelpers != null)
          {
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                if (eventSinkHelper.m_OnLButtonDownDelegate!=null&&eventSinkHelper.m_OnLButtonDownDelegate.Equals(value) != false)
                {
                  // Search order follows insertion order; with helpers [A, B, A'] where A and A'
                  // hold equal delegates, removing that handler drops A at index 0 and leaves A'
                  // at what is now index 1.
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  if (count <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnLButtonDown 
    
    public event ILayerMgrEvents_OnLButtonUpEventHandler OnLButtonUp
    {
      add
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          // If Init throws, m_ConnectionPoint stays null, no helper is created, and the lock is
          // still released by the finally block, so a later add can retry the lookup.
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          // If Advise fails here the exception propagates to the caller, but Init's results are
          // kept, so the connection point and the empty list stay set up for the next add.
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          eventSinkHelper.m_OnLButtonUpDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          if (m_aEventSinkHelpers != null)
          {
            // Trace with three helpers and no match: index moves through 0, 1 and 2, reaches count
            // 3 after the third test, and the loop exits with the list and the connection point
            // unchanged.
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                // A handler that was never added finds no equal delegate, so removing it is a
                // silent no-op, which matches the usual behaviour of .NET event removal.
                if (eventSinkHelper.m_OnLButtonUpDelegate!=null&&eventSinkHelper.m_OnLButtonUpDelegate.Equals(value) != false)
                {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  if (count <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnLButtonUp 
    
    public event ILayerMgrEvents_OnRButtonDblClickEventHandler OnRButtonDblClick
    {
      add
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          if (m_ConnectionPoint == null)
            Init();
          // The helper object is created before its cookie is known because Advise needs the sink
          // instance; the cookie and delegate are filled in right after Advise returns.
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          eventSinkHelper.m_OnRButtonDblClickDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          // A null list means there is nothing to unadvise; m_ConnectionPoint is also null in that
          // state, because both are cleared together on the last removal.
          if (m_aEventSinkHelpers != null)
          {
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                if (eventSinkHelper.m_OnRButtonDblClickDelegate!=null&&eventSinkHelper.m_OnRButtonDblClickDelegate.Equals(value) != false)
                {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  if (count <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnRButtonDblClick 
    
    public event ILayerMgrEvents_OnRButtonDownEventHandler OnRButtonDown
    {
      add
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          // The connection point is shared, so a subscription to this event reuses the one already
          // found for any other event instead of calling FindConnectionPoint again.
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          eventSinkHelper.m_OnRButtonDownDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          if (m_aEventSinkHelpers != null)
          {
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                // Delegates from other events' add accessors sit in the same list; the field test
                // here makes sure that only helpers that belong to this event can match.
                if (eventSinkHelper.m_OnRButtonDownDelegate!=null&&eventSinkHelper.m_OnRButtonDownDelegate.Equals(value) != false)
                {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  if (count <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnRButtonDown 
    
    public event ILayerMgrEvents_OnRButtonUpEventHandler OnRButtonUp
    {
      add
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          // This helper serves only this event's delegate; handlers for other events each have
          // their own helpers in the list.
          eventSinkHelper.m_OnRButtonUpDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          if (m_aEventSinkHelpers != null)
          {
            // count covers helpers for all events, so removing the last handler of this event does
            // not release the connection point while another event still has one; with one helper
            // here and one for a key event, count is 2 and the connection point is kept.
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                if (eventSinkHelper.m_OnRButtonUpDelegate!=null&&eventSinkHelper.m_OnRButtonUpDelegate.Equals(value) != false)
                {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  if (count <= 1)
                  {
                    // The release runs only when the whole shared list becomes empty, whichever
                    // event's handler happens to be removed last.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnRButtonUp 
    
    public event ILayerMgrEvents_OnMButtonDblClickEventHandler OnMButtonDblClick
    {
      add
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          // The cookie returned here is the only handle that the remove accessor can later pass to
          // Unadvise for this registration.
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          eventSinkHelper.m_OnMButtonDblClickDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          if (m_aEventSinkHelpers != null)
          {
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                if (eventSinkHelper.m_OnMButtonDblClickDelegate!=null&&eventSinkHelper.m_OnMButtonDblClickDelegate.Equals(value) != false)
                {
                  // The helper is taken out of the list before Unadvise runs, so if Unadvise
                  // throws the helper is already gone from the list and the exception reaches the
                  // caller, with the lock released in finally.
                  m_aEventSinkHelpers.RemoveAt(index);
                  // Unadvise uses the cookie stored on the matched helper, which ends this one
                  // registration and leaves the other helpers' registrations in place.
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  if (count <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnMButtonDblClick 
    
    public event ILayerMgrEvents_OnMButtonDownEventHandler OnMButtonDown
    {
      add
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          // After the last removal both shared fields are null, so this test sends the next add
          // back through Init, which gets the connection point from the container again through
          // the weak reference.
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          eventSinkHelper.m_OnMButtonDownDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          if (m_aEventSinkHelpers != null)
          {
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                if (eventSinkHelper.m_OnMButtonDownDelegate!=null&&eventSinkHelper.m_OnMButtonDownDelegate.Equals(value) != false)
                {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  if (count <= 1)
                  {
                    // The connection point is released only after its last Unadvise, and the field
                    // is cleared at once so that no later call uses the released object.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnMButtonDown 
    
    public event ILayerMgrEvents_OnMButtonUpEventHandler OnMButtonUp
    {
      add
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          eventSinkHelper.m_OnMButtonUpDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        // lockTaken starts false so that if Monitor.Enter throws before the lock is held, the
        // finally block skips Monitor.Exit and no exception is raised for releasing a lock that
        // was never taken.
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          if (m_aEventSinkHelpers != null)
          {
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                if (eventSinkHelper.m_OnMButtonUpDelegate!=null&&eventSinkHelper.m_OnMButtonUpDelegate.Equals(value) != false)
                {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  if (count <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnMButtonUp 
    
    public event ILayerMgrEvents_OnMouseMoveEventHandler OnMouseMove
    {
      add
      {
        bool lockTaken = false;
        try
        {
          // Because the lock is the public instance itself, any outside code that locks this
          // provider will block subscriptions and removals until it lets go.
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          eventSinkHelper.m_OnMouseMoveDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          if (m_aEventSinkHelpers != null)
          {
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                // Trace with helpers [X, M, Y] where M holds the matching delegate: index 0 fails
                // the test, index 1 matches, RemoveAt(1) leaves [X, Y], and the loop ends without
                // reading the shifted entry.
                if (eventSinkHelper.m_OnMouseMoveDelegate!=null&&eventSinkHelper.m_OnMouseMoveDelegate.Equals(value) != false)
                {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  if (count <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                // The loop has exactly two ways out: a match, which breaks after the removal, or
                // index reaching the count read before the loop started.
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnMouseMove 
    
    public event ILayerMgrEvents_OnMouseWheelEventHandler OnMouseWheel
    {
      add
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          // The new helper's delegate is assigned after Advise has returned, while this instance
          // is still locked, so the list and the helper's fields are complete by the time the lock
          // is released.
          eventSinkHelper.m_OnMouseWheelDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          if (m_aEventSinkHelpers != null)
          {
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                // Passing a null handler never matches: the field test excludes helpers with a
                // null field, and Equals(null) on a non-null delegate returns false, so the list
                // is left as it was.
                if (eventSinkHelper.m_OnMouseWheelDelegate!=null&&eventSinkHelper.m_OnMouseWheelDelegate.Equals(value) != false)
                {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  if (count <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnMouseWheel 
    
    public event ILayerMgrEvents_OnKeyEventHandler OnKey
    {
      add
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          // Storing the delegate on a helper whose cookie is already set keeps each list entry
          // self-contained: one registration, one cookie, one handler.
          eventSinkHelper.m_OnKeyDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          if (m_aEventSinkHelpers != null)
          {
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                // Delegate equality compares the target object and the method, so a newly built
                // delegate for the same method on the same instance removes a handler that was
                // added earlier.
                if (eventSinkHelper.m_OnKeyDelegate!=null&&eventSinkHelper.m_OnKeyDelegate.Equals(value) != false)
                {
                  // Only the first equal delegate is removed, which keeps repeated adds and
                  // removes of one handler balanced one for one.
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  if (count <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnKey 
    
    public event ILayerMgrEvents_OnKeyDownEventHandler OnKeyDown
    {
      add
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          eventSinkHelper.m_OnKeyDownDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        bool lockTaken = false;
        try
        {
          // Removing while the list is null returns silently, so calling remove before any add or
          // after everything is gone is harmless.
          Monitor.Enter(this, ref lockTaken);
          if (m_aEventSinkHelpers != null)
          {
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                if (eventSinkHelper.m_OnKeyDownDelegate!=null&&eventSinkHelper.m_OnKeyDownDelegate.Equals(value) != false)
                {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  // Worked case: with helpers [K] and K matching, count is 1, so after RemoveAt
                  // and Unadvise the connection point is released and both shared fields become
                  // null.
                  if (count <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnKeyDown 
    
    public event ILayerMgrEvents_OnKeyUpEventHandler OnKeyUp
    {
      add
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          eventSinkHelper.m_OnKeyUpDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          if (m_aEventSinkHelpers != null)
          {
            // The count is a snapshot from before the loop; the removal inside the loop never
            // changes this variable, which keeps the loop bound and the release test consistent.
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                if (eventSinkHelper.m_OnKeyUpDelegate!=null&&eventSinkHelper.m_OnKeyUpDelegate.Equals(value) != false)
                {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  if (count <= 1)
                  {
                    // Marshal.ReleaseComObject lowers the reference count of the runtime wrapper
                    // for the connection point; the field is then set to null so that the next add
                    // calls Init and gets the connection point again.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnKeyUp 
    
    public event ILayerMgrEvents_OnKeyPressEventHandler OnKeyPress
    {
      add
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          eventSinkHelper.m_OnKeyPressDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          if (m_aEventSinkHelpers != null)
          {
            // Because the count covers helpers for every event, a list with two entries for this
            // event and one for another keeps the connection point after both of this event's
            // handlers are removed.
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                if (eventSinkHelper.m_OnKeyPressDelegate!=null&&eventSinkHelper.m_OnKeyPressDelegate.Equals(value) != false)
                {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  if (count <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    // Setting the list to null, not just clearing it, matches the null test at the
                    // top of each remove accessor and the Init test in each add accessor, which
                    // keeps both fields in step.
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnKeyPress 
    
    public event ILayerMgrEvents_OnCoordinatesChangedEventHandler OnCoordinatesChanged
    {
      add
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          // A repeated handler for this event is advised again, not shared, so the COM source
          // holds one registration for every add that has not yet been removed.
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          eventSinkHelper.m_OnCoordinatesChangedDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          if (m_aEventSinkHelpers != null)
          {
            // In a list [P, Q] where only Q matches, index 0 fails the test, index 1 matches,
            // RemoveAt(1) leaves [P], and since count was 2 the connection point is kept.
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                if (eventSinkHelper.m_OnCoordinatesChangedDelegate!=null&&eventSinkHelper.m_OnCoordinatesChangedDelegate.Equals(value) != false)
                {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  if (count <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnCoordinatesChanged 
    
    public event ILayerMgrEvents_OnMouseEnterEventHandler OnMouseEnter
    {
      add
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          // When the container behind the weak reference has been collected, the Init call reached
          // from here throws, so a first add, or a re-add after the last removal, fails until a
          // live container is supplied.
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          eventSinkHelper.m_OnMouseEnterDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          if (m_aEventSinkHelpers != null)
          {
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                if (eventSinkHelper.m_OnMouseEnterDelegate!=null&&eventSinkHelper.m_OnMouseEnterDelegate.Equals(value) != false)
                {
                  m_aEventSinkHelpers.RemoveAt(index);
                  // The cookie is read from the helper after RemoveAt, which works because the
                  // local variable still references the removed helper.
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  if (count <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnMouseEnter 
    
    public event ILayerMgrEvents_OnMouseLeaveEventHandler OnMouseLeave
    {
      add
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          // The shared lock is held across Init and Advise, so two threads that add handlers at
          // the same time cannot both run Init or both create the helper list.
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          eventSinkHelper.m_OnMouseLeaveDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          if (m_aEventSinkHelpers != null)
          {
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                // Both conditions must hold: a non-null field for this event and equality with the
                // value passed in; helpers that fail either test are stepped over.
                if (eventSinkHelper.m_OnMouseLeaveDelegate!=null&&eventSinkHelper.m_OnMouseLeaveDelegate.Equals(value) != false)
                {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  if (count <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnMouseLeave 
    
    public event ILayerMgrEvents_OnLayerAddedEventHandler OnLayerAdded
    {
      add
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          // A registration made here stays active until a remove with an equal delegate reaches
          // this helper; helpers left in the list after Dispose are not handled by this accessor.
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          eventSinkHelper.m_OnLayerAddedDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          if (m_aEventSinkHelpers != null)
          {
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                // Insertion order decides which duplicate goes first: with [L1, L2] holding equal
                // delegates, one remove drops L1 and leaves L2 registered with the connection
                // point.
                if (eventSinkHelper.m_OnLayerAddedDelegate!=null&&eventSinkHelper.m_OnLayerAddedDelegate.Equals(value) != false)
                {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  if (count <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnLayerAdded 
    
    public event ILayerMgrEvents_OnLayerRemovedEventHandler OnLayerRemoved
    {
      add
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          // The same connection point serves every event, so this Advise adds one more sink to the
          // same COM registration list that all the other events use.
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          eventSinkHelper.m_OnLayerRemovedDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          if (m_aEventSinkHelpers != null)
          {
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                // A helper made by another event's add accessor has no handler in this event's
                // field, so the null test lets the loop pass over it without calling Equals.
                if (eventSinkHelper.m_OnLayerRemovedDelegate!=null&&eventSinkHelper.m_OnLayerRemovedDelegate.Equals(value) != false)
                {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  if (count <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnLayerRemoved 
    
    public event ILayerMgrEvents_OnLayerHiddenChangedEventHandler OnLayerHiddenChanged
    {
      add
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          // The delegate for this event goes into its own helper field, separate from the field
          // that any other event's add accessor fills in.
          eventSinkHelper.m_OnLayerHiddenChangedDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          if (m_aEventSinkHelpers != null)
          {
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                if (eventSinkHelper.m_OnLayerHiddenChangedDelegate!=null&&eventSinkHelper.m_OnLayerHiddenChangedDelegate.Equals(value) != false)
                {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  if (count <= 1)
                  {
                    // The release follows the Unadvise of the last remaining registration, so the
                    // COM source has no sinks left when the wrapper is let go.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnLayerHiddenChanged 
    
    public event ILayerMgrEvents_OnHasFocusChangedEventHandler OnHasFocusChanged
    {
      add
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          ILayerMgrEvents_SinkHelper eventSinkHelper;
          if (m_ConnectionPoint == null)
            Init();
          eventSinkHelper = new ILayerMgrEvents_SinkHelper();
          int cookie = 0;
          m_ConnectionPoint.Advise(eventSinkHelper,out cookie);
          eventSinkHelper.m_dwCookie = cookie;
          // As with every other event here, the helper is added to the shared list only after
          // Advise returns a cookie, and the lock is released in finally whether or not Advise
          // succeeded.
          eventSinkHelper.m_OnHasFocusChangedDelegate = value;
          m_aEventSinkHelpers.Add(eventSinkHelper);
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
      remove
      {
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);
          if (m_aEventSinkHelpers != null)
          {
            int count = m_aEventSinkHelpers.Count;
            int index = 0;
            if (0 < count)
            {
              while (true)
              {
                ILayerMgrEvents_SinkHelper eventSinkHelper = (ILayerMgrEvents_SinkHelper) m_aEventSinkHelpers[index];
                // When nothing matches, the loop runs until index equals count and exits with the
                // list and the connection point as they were.
                if (eventSinkHelper.m_OnHasFocusChangedDelegate!=null&&eventSinkHelper.m_OnHasFocusChangedDelegate.Equals(value) != false)
                {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                  if (count <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    // After this point a remove call for any event finds a null list and returns,
                    // and the next add on any event runs Init again.
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                index++;
                if (index >= count)
                  break;
                continue;
              }  // end of while (true)
            }  // end of if (0 < count)
          }  // end of if (m_aEventSinkHelpers != null)
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(this);
        }
      }
    } // end of event ILayerMgrEvents_Event.OnHasFocusChanged 


    // 
    // Constructors
    // 
    
      public ILayerMgrEvents_EventProvider( object Container )
      {
        // The container is held only through a weak reference, so this provider does not keep it
        // alive; the cast throws InvalidCastException at construction time if the object does not
        // implement IConnectionPointContainer.
        this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer) Container, trackResurrection:false);
      }

    // 
    // IDisposable Interface
    // 
    
    public void Dispose()
    {
      // Runs this class's Finalize method directly and then tells the garbage collector not to
      // call the finalizer again, so that work is done once.
      Finalize();
      GC.SuppressFinalize(this);
    }


    
  } // end of class ILayerMgrEvents_EventProvider
} // end of namespace Rendario.Imaging.gen
