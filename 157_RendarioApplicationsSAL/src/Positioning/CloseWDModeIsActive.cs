/*
 * Boolean object-model parameter behind ICloseWDModeIsActive; all behaviour is inherited, and the
 * constructor only forwards the session and object name.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Positioning
{
    internal class CloseWDModeIsActive : ObjectModelParameterBoolean, ICloseWDModeIsActive
    {
        public CloseWDModeIsActive( ISessionInformation sessionInfo, string objectName )
            : base( sessionInfo, objectName )
        {

        }
    }
}
