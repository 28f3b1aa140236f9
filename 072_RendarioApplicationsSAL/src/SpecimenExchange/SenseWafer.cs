/*
 * Builds the wafer sense children under the object name: upper slot, lower slot, stage and
 * internal robot. Each child is created through SalLogger.Create with a suffixed path and exposed
 * through a property whose private setter is used only here.
 */
#region

using Rendario.Applications.SAL.Infrastructure;
using ObjectFactory = Rendario.Applications.SAL.Infrastructure.ObjectFactory;

#endregion

namespace Rendario.Applications.SAL.SpecimenExchange
{
  public class SenseWafer : ObjectModelObject, ISenseWafer
  {
    #region ISenseWafer

    public ISenseWaferUpperSlot UpperSlot { get; private set; }

    public ISenseWaferLowerSlot LowerSlot { get; private set; }

    public ISenseWaferStage Stage { get; private set; }

    public ISenseWaferInternalRobot InternalRobot { get; private set; }

    #endregion
  
    #region Construction and Destruction

    public SenseWafer(ISessionInformation sessionInfo, string objectName)
      : base(sessionInfo, objectName)
    {
        UpperSlot = SalLogger.Create<SenseWaferUpperSlot, ISenseWaferUpperSlot>(
          sessionInfo, objectName + ".UpperSlotOccupied");
        LowerSlot = SalLogger.Create<SenseWaferLowerSlot, ISenseWaferLowerSlot>(
          sessionInfo, objectName + ".LowerSlotOccupied");
        // The stage sense alone takes two paths: the sense value and a separate validity flag.
        Stage = SalLogger.Create<SenseWaferStage, ISenseWaferStage>(
          sessionInfo, objectName + ".StageSense", objectName + ".StageSenseValid");
        InternalRobot = SalLogger.Create<SenseWaferInternalRobot, ISenseWaferInternalRobot>(
          sessionInfo, objectName + ".IVRobotSense");
    }
    #endregion
  }
}
