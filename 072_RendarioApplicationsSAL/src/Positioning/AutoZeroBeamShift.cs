/*
 * Wraps the auto-zero beam shift setting as a boolean object-model parameter, found by object name
 * within the session.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
  internal class AutoZeroBeamShift : ObjectModelParameterBoolean, IAutoZeroBeamShift
  {
    public AutoZeroBeamShift(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
  }
}
