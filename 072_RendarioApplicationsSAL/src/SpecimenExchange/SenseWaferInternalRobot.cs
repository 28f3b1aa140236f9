/*
 * Internal robot wafer sense; all of its behaviour comes from SenseWaferElement, and it only adds
 * its interface.
 */
#region

using Rendario.Applications.SAL.Infrastructure;

#endregion

namespace Rendario.Applications.SAL.SpecimenExchange
{
  internal class SenseWaferInternalRobot :
    SenseWaferElement, ISenseWaferInternalRobot
  {
    #region Construction and Destruction

    public SenseWaferInternalRobot(ISessionInformation sessionInfo, string objectName)
      : base(sessionInfo, objectName)
    {
    }
    #endregion
  }
}
