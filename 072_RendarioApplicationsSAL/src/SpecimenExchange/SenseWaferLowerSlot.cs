/*
 * Lower slot wafer sense; it only passes the session and name to SenseWaferElement.
 */
#region

using Rendario.Applications.SAL.Infrastructure;

#endregion

namespace Rendario.Applications.SAL.SpecimenExchange
{
  internal class SenseWaferLowerSlot : SenseWaferElement, ISenseWaferLowerSlot
  {
    #region  Construction and Destruction

    public SenseWaferLowerSlot(ISessionInformation sessionInfo, string objectName)
      : base(sessionInfo, objectName)
    {
    }

    #endregion
  }
}
