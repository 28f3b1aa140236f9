using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models
{
    /// <summary>
    /// Brings the objective to the preset's defocus: the defocus measured with the beam tilt pair is taken off, and
    /// the preset's defocus set on top.
    /// </summary>
    public class AutofocusAutoFunctionTask : BeamTiltAutoFunctionTask
    {
        private double _targetDefocus;

        public AutofocusAutoFunctionTask(ITaskExecutionService taskExecutionService, IAcquireImageTaskFactory acquireImageTaskFactory,
            IImageDataModelFactory imageDataModelFactory, ICrossCorrelationHelper crossCorrelationHelper, IInstrumentLockService instrumentLockService,
            IStatusUpdateService statusUpdateService)
            : base(taskExecutionService, acquireImageTaskFactory, imageDataModelFactory, crossCorrelationHelper, instrumentLockService, statusUpdateService)
        {
        }

        protected override string Name => "Auto focus";

        /// <summary>
        /// The preset's defocus becomes the target; the measurement images at zero defocus.
        /// </summary>
        public override void OverrideSettings()
        {
            _targetDefocus = Settings.Optics.Defocus;
            base.OverrideSettings();
        }

        protected override void CorrectDefocus(double defocus)
        {
            var projection = Instrument.Column.Optics.Projection;
            projection.Defocus = projection.Defocus - defocus + _targetDefocus;
        }
    }
}
