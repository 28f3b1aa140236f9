// The sink helper for IAutoTemperatureControlEvents that no part holds: the object the event provider advises on the
// connection point. Its callback hands on to the delegate that the provider set, if any.
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType((short)(TypeLibTypeFlags.FHidden))]
    public sealed class IAutoTemperatureControlEvents_SinkHelper : IAutoTemperatureControlEvents
    {
        public IAutoTemperatureControlEvents_AutoTemperatureControlStateChangedEventHandler m_AutoTemperatureControlStateChangedDelegate;

        public int m_dwCookie;

        public void AutoTemperatureControlStateChanged(bool autoTemperatureCtrlOn)
        {
            if (null != m_AutoTemperatureControlStateChangedDelegate)
            {
                m_AutoTemperatureControlStateChangedDelegate(autoTemperatureCtrlOn);
            }
        }

        internal IAutoTemperatureControlEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_AutoTemperatureControlStateChangedDelegate = null;
        }
    }
}
