/*
 * Receives heating-cycle-support events from COM and forwards each one to the single delegate
 * stored here. The event provider fills in this delegate and the cookie.
 */
namespace Iom4AcquisitionRCW
{
    using System.Runtime.InteropServices;
    /// <summary>
    /// With no class interface generated, COM reaches this object only through the events
    /// interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType((short)(TypeLibTypeFlags.FHidden))]
    public sealed class ISystemHeatingCycleSupportEvents_SinkHelper : ISystemHeatingCycleSupportEvents
    {

        public ISystemHeatingCycleSupportEvents_SystemHeatingSupportStateChangedEventHandler m_SystemHeatingSupportStateChangedDelegate;

        /// <summary>
        /// The cookie returned by Advise, which Unadvise needs when the handler is removed.
        /// </summary>
        public int m_dwCookie;

        public void SystemHeatingSupportStateChanged(SystemHeatingSupportState supportState)
        {
            // An event that arrives before a delegate is set is ignored.
            if (null != m_SystemHeatingSupportStateChangedDelegate)
            {
                m_SystemHeatingSupportStateChangedDelegate(supportState);
            }
        }

        internal ISystemHeatingCycleSupportEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_SystemHeatingSupportStateChangedDelegate = null;
        }
    }
}
