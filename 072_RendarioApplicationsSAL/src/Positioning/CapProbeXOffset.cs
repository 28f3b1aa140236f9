/*
 * Two Length-valued float parameters, one per axis, each bound to the object-model entry named by
 * the caller. Both classes inherit all behaviour from ObjectModelParameterFloat and add only their
 * interface.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
  internal class CapProbeCapProbeOffsetX : ObjectModelParameterFloat<Length>, ICapProbeCapProbeOffsetX
  {
    public CapProbeCapProbeOffsetX(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
  }
  internal class CapProbeCapProbeOffsetY : ObjectModelParameterFloat<Length>, ICapProbeCapProbeOffsetY
  {
    public CapProbeCapProbeOffsetY(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
  }
}
