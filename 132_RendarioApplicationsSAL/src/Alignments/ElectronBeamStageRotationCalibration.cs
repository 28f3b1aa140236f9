/*
 * Exposes the angle-typed float control item at objectName as IStageRotationCalibration, adding
 * nothing to ObjectModelControlItemFloat.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Alignments
{
    class ElectronBeamStageRotationCalibration : ObjectModelControlItemFloat<Angle>, IStageRotationCalibration
    {
        public ElectronBeamStageRotationCalibration(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        { 
        }
    }
}
