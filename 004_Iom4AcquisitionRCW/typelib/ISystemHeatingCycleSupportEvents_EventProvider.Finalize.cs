// The part of ISystemHeatingCycleSupportEvents_EventProvider that no part holds: Finalize, the cleanup that Dispose runs. It
// unadvises every sink the provider still holds and drops the connection point.
namespace Iom4AcquisitionRCW
{
    partial class ISystemHeatingCycleSupportEvents_EventProvider
    {
#pragma warning disable 465
        private void Finalize()
#pragma warning restore 465
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    return;
                }
                foreach (ISystemHeatingCycleSupportEvents_SinkHelper sink in m_aEventSinkHelpers)
                {
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                }
                m_aEventSinkHelpers = null;
                m_ConnectionPoint = null;
            }
        }
    }
}
