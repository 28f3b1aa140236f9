/*
 * Wraps a float object-model parameter measured as a Length, behind ICapProbeCapProbeOffsetX; the
 * base class does all reading and writing, given the session and name.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Positioning
{
    internal class CapProbeCapProbeOffsetX : ObjectModelParameterFloat<Length>, ICapProbeCapProbeOffsetX
    {
        public CapProbeCapProbeOffsetX( ISessionInformation sessionInfo, string objectName )
            : base( sessionInfo, objectName )
        {

        }
    }
}
