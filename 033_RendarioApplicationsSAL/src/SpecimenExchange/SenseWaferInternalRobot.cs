/*
 * The internal robot's sensing point, created under ".IVRobotSense", adding nothing beyond its
 * interface.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class SenseWaferInternalRobot : SenseWaferElement, ISenseWaferInternalRobot
    {
        public SenseWaferInternalRobot(ISessionInformation sessionInfo, string objectName)
          : base(sessionInfo, objectName)
        {
        }
    }
}
