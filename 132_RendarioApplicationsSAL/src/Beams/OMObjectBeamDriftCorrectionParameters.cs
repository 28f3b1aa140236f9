/*
 * Binds the beam drift correction parameters object by name and adds nothing beyond the base
 * object-model behaviour.
 */
using Rendario.Applications.SAL.Infrastructure;
namespace Rendario.Applications.SAL.Beams
{
    public class OMObjectBeamDriftCorrectionParameters : ObjectModelObject
    {
        public OMObjectBeamDriftCorrectionParameters(ISessionInformation sessionInfo, string beamDriftCorrectionParametersObjectName)
            : base(sessionInfo, beamDriftCorrectionParametersObjectName)
        {
        }
    }
}
