/*
 * Presents one object-model float value, typed as an Angle, through the stage rotation calibration
 * interface.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Limits;
using Rendario.Applications.SAL.OM;
using System.Windows.Threading;

namespace Rendario.Applications.SAL.Alignments
{
    internal class ElectronBeamStageRotationCalibration : ObjectModelControlItemFloat<Angle>, IStageRotationCalibration
    {
        /// <summary>
        /// Forwards the session and object name only; no initial target or limits are given.
        /// </summary>
        public ElectronBeamStageRotationCalibration(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }
}
