/*
 * Exposes a boolean object-model parameter through IAutoZeroBeamShift; the constructor only passes
 * the session and object name on to the base class.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Positioning
{
    internal class AutoZeroBeamShift : ObjectModelParameterBoolean, IAutoZeroBeamShift
    {
        public AutoZeroBeamShift( ISessionInformation sessionInfo, string objectName )
            : base( sessionInfo, objectName )
        {

        }
    }
}
