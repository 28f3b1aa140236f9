/*
 * Wraps the move-with-beam-shift setting as a boolean object-model parameter, found by object name
 * within the session.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
  internal class MoveWithBeamShift : ObjectModelParameterBoolean, IMoveWithBeamShift
  {
    public MoveWithBeamShift(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
  }
}
