/*
 * Two boolean object-model parameters, one for cap-probe moves and one for close working-distance
 * mode, each found by object name; the base class supplies all behaviour.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
  internal class CapProbeMovesEnabled : ObjectModelParameterBoolean, ICapProbeMovesEnabled
  {
    public CapProbeMovesEnabled(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
  }

  internal class CloseWDModeIsActive : ObjectModelParameterBoolean, ICloseWDModeIsActive
  {
    public CloseWDModeIsActive(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
  }
}
