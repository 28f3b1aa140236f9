using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen;

/// <summary>
/// Helper class that provide quick and dirty way how to implement sink
/// object for connection point.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterfaceAttribute(ClassInterfaceType.None)]
public sealed class _IRawImageEvents_SinkHelper : _IRawImageEvents
{
    /// <summary>
    /// Event handler delegate for the event.
    /// </summary>
    public _IRawImageEvents_OnImageUpdateEventHandler m_OnImageUpdateDelegate;
    /// <summary>
    /// Connection cookie.
    /// </summary>
    public int m_dwCookie;

    /// <summary>
    /// Called by the connection point when a region changes. It does nothing while no delegate is
    /// set, so an event that arrives before the delegate is assigned is dropped.
    /// </summary>
    public void OnImageUpdate(IRectangle rectangle)
    {
        if (m_OnImageUpdateDelegate != null)
        {
            m_OnImageUpdateDelegate(rectangle);
        }
    }

    /// <summary>
    /// Only the event provider creates sinks. It fills in the cookie and delegate after Advise.
    /// </summary>
    internal _IRawImageEvents_SinkHelper()
    {
        m_dwCookie = 0;
        m_OnImageUpdateDelegate = null;
    }
}
