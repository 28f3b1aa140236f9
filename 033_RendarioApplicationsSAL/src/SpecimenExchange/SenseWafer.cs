/*
 * Groups four wafer sensing points: upper and lower slot occupancy, stage sense and internal robot
 * sense. Each is created once in the constructor from objectName plus a fixed suffix and exposed
 * through a property with a private setter.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// Groups the states of the wafer sensing points.
    /// </summary>
    public class SenseWafer : ObjectModelObject, ISenseWafer
    {
        public SenseWafer(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
            UpperSlot = SalLogger.Create<SenseWaferUpperSlot, ISenseWaferUpperSlot>(sessionInfo, objectName + ".UpperSlotOccupied");
            LowerSlot = SalLogger.Create<SenseWaferLowerSlot, ISenseWaferLowerSlot>(sessionInfo, objectName + ".LowerSlotOccupied");
            // The stage element also gets a validity parameter at ".StageSenseValid". While that
            // parameter reads false, its state is SenseState.Unknown whatever the sensor reports.
            Stage = SalLogger.Create<SenseWaferStage, ISenseWaferStage>(sessionInfo, objectName + ".StageSense", objectName + ".StageSenseValid");
            InternalRobot = SalLogger.Create<SenseWaferInternalRobot, ISenseWaferInternalRobot>(sessionInfo, objectName + ".IVRobotSense");
        }

        public ISenseWaferUpperSlot UpperSlot { get; private set; }
        public ISenseWaferLowerSlot LowerSlot { get; private set; }
        public ISenseWaferStage Stage { get; private set; }
        public ISenseWaferInternalRobot InternalRobot { get; private set; }
    }
}
