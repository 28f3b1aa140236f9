/*
 * Boolean object-model parameter for the tilt map, with a refresh that writes false and then true.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using Rendario.Applications.SAL.Sample;

namespace Rendario.Applications.SAL.Positioning
{
    internal class TiltMapEnabled : ObjectModelParameterBoolean, ITiltMapEnabled
    {
        public TiltMapEnabled( ISessionInformation sessionInfo, string objectName )
            : base( sessionInfo, objectName )
        {

        }

        public void RefreshTiltMap()
        {
            // Ending on true leaves the parameter enabled after the call, even if it was false
            // before.
            ActualValue = false;
            ActualValue = true;
        }
    }
}
