using System;
using System.Drawing;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models
{
    /// <summary>
    /// Measures the defocus with a beam tilt pair: tilted by +t and -t, an image moves by 2 t times the defocus.
    /// </summary>
    public abstract class BeamTiltAutoFunctionTask : AutoFunctionTripleImageTask
    {
        /// <summary>
        /// The beam tilt of each side of the pair, in radians.
        /// </summary>
        public const double TiltAngle = 0.005;

        private SizeF _tiltBefore;

        protected BeamTiltAutoFunctionTask(ITaskExecutionService taskExecutionService, IAcquireImageTaskFactory acquireImageTaskFactory,
            IImageDataModelFactory imageDataModelFactory, ICrossCorrelationHelper crossCorrelationHelper, IInstrumentLockService instrumentLockService,
            IStatusUpdateService statusUpdateService)
            : base(taskExecutionService, acquireImageTaskFactory, imageDataModelFactory, crossCorrelationHelper, instrumentLockService, statusUpdateService)
        {
        }

        protected override void Tilt(int side)
        {
            var illumination = Instrument.Column.Optics.Illumination;
            if (side < 0)
            {
                _tiltBefore = illumination.BeamAlignmentTilt;
            }

            illumination.BeamAlignmentTilt = new SizeF((float)(_tiltBefore.Width + side * TiltAngle), _tiltBefore.Height);
        }

        protected override void RestoreTilt()
        {
            Instrument.Column.Optics.Illumination.BeamAlignmentTilt = _tiltBefore;
        }

        protected override void Correct(double shiftX, double shiftY)
        {
            CorrectDefocus(shiftX / (2 * TiltAngle));
        }

        /// <summary>
        /// Corrects the instrument by the defocus measured, in metres.
        /// </summary>
        protected abstract void CorrectDefocus(double defocus);
    }
}
