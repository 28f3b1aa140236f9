// The sink helper for IActiveStageEvents that no part holds: the object the event provider advises on
// the connection point. The callback hands on to the delegate that the provider set, if any.
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IActiveStageEvents_SinkHelper : IActiveStageEvents
    {
        public IActiveStageEvents_ActiveStageChangedEventHandler m_ActiveStageChangedDelegate;

        public int m_dwCookie;

        public void ActiveStageChanged()
        {
            if (m_ActiveStageChangedDelegate != null)
            {
                m_ActiveStageChangedDelegate();
            }
        }

        internal IActiveStageEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
