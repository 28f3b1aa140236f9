/*
 * Bridges .NET delegates for OnImageUpdate to a COM connection point. The container is held only
 * weakly; the first add looks up the connection point and starts a sink list, each add registers
 * its own sink helper with Advise, and removing the last handler releases the connection point so
 * the next add starts over. A lock on the instance serializes add and remove.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes; 

namespace Rendario.Imaging.gen;

/// <summary>
/// Event provider class for _IRawImageEvents events.
/// </summary>
internal sealed partial class _IRawImageEvents_EventProvider : _IRawImageEvents_Event, IDisposable
{
    /// <summary>
    /// WeakReference to ConnectionPointContainer.
    /// </summary>
    private WeakReference m_wkConnectionPointContainer;
    /// <summary>
    /// Array for connection poing helpers.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Holds the connection point object.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Finds the connection point on the container by the Guid built below and starts an empty sink
    /// list; the container must still be alive here, since the weak reference's Target is cast and
    /// used directly.
    /// </summary>
    private void Init()
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPoint t_ConnectionPoint = null;
        System.Guid t_CustomGUID = new System.Guid(new byte[]
        {
            0xBD, 0x5, 0x5, 0x31,
            0x14, 0xC4, 0xD8, 0x4C,
            0x95, 0xF5, 0x51, 0x12,
            0x26, 0xEE, 0x3D, 0x63,
        });
        ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref t_CustomGUID, out t_ConnectionPoint);
        m_ConnectionPoint = t_ConnectionPoint;
        m_aEventSinkHelpers = new ArrayList();
    }

    /// <summary>
    /// Event interface method that handles the set/get... operation for event delegates.
    /// </summary>
    public void add_OnImageUpdate(_IRawImageEvents_OnImageUpdateEventHandler value)
    { 
        _IRawImageEvents_SinkHelper t_SinkHelper;
        int t_ConnectionPointCookie; 
        lock(this){
            if (m_ConnectionPoint == null)
            {
                Init();
            }
            // A new helper is made on every add, so adding one delegate twice registers two sinks
            // and each remove takes away one.
            t_SinkHelper = new _IRawImageEvents_SinkHelper();
            t_ConnectionPointCookie = 0;
            // The cookie from Advise is kept on the helper because Unadvise needs it at removal.
            m_ConnectionPoint.Advise(t_SinkHelper, out t_ConnectionPointCookie);
            t_SinkHelper.m_dwCookie = t_ConnectionPointCookie;
            t_SinkHelper.m_OnImageUpdateDelegate = value;
            m_aEventSinkHelpers.Add(t_SinkHelper);
        }
    }

    /// <summary>
    /// Event interface method that handles the set/get... operation for event delegates.
    /// </summary>
    public void remove_OnImageUpdate(_IRawImageEvents_OnImageUpdateEventHandler value)
    { 
        int t_SinkCount;
        int t_Index;
        _IRawImageEvents_SinkHelper t_SinkHelper; 
        lock(this){ 
            if (m_aEventSinkHelpers != null)
            {
                t_SinkCount = m_aEventSinkHelpers.Count;
                t_Index = 0;
                if (t_Index < t_SinkCount)
                {
                    do
                    {
                        t_SinkHelper = (_IRawImageEvents_SinkHelper)m_aEventSinkHelpers[t_Index];
                        // Delegate Equals matches target and method; only the first match is
                        // removed per call, and a delegate never added changes nothing.
                        if (t_SinkHelper.m_OnImageUpdateDelegate != null && t_SinkHelper.m_OnImageUpdateDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(t_Index);
                            m_ConnectionPoint.Unadvise(t_SinkHelper.m_dwCookie);
                            // t_SinkCount was read before RemoveAt, so 1 here means the list is
                            // now empty; both fields are nulled so the next add runs Init again.
                            if (t_SinkCount <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        t_Index++;
                    }
                    while (t_Index < t_SinkCount);
                }
            }
        }
    }

    /// <summary>
    /// Constructor that accepts a connection point container as a paremeter.
    /// </summary>
    public _IRawImageEvents_EventProvider(object ConnectionPointContainer)
    {
        // trackResurrection false makes a short weak reference that does not keep the container
        // alive; the cast throws if the object is not an IConnectionPointContainer.
        m_wkConnectionPointContainer = new System.WeakReference(
            (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)ConnectionPointContainer, false);
    }

    /// <inheritdoc />
    public void Dispose()
    {
        // Runs the instance's Finalize by reflection, then suppresses finalization so the GC does
        // not run it a second time.
        GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
        GC.SuppressFinalize(this);
    }
}
