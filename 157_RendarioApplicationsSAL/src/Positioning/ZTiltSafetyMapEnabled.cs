/*
 * Boolean object-model parameter behind IZTiltSafetyMapEnabled; all behaviour is inherited, and
 * the constructor only forwards the session and object name.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using Rendario.Applications.SAL.Sample;

namespace Rendario.Applications.SAL.Positioning
{
    internal class ZTiltSafetyMapEnabled : ObjectModelParameterBoolean, IZTiltSafetyMapEnabled
    {
        public ZTiltSafetyMapEnabled( ISessionInformation sessionInfo, string objectName )
            : base( sessionInfo, objectName )
        {

        }
    }
}
