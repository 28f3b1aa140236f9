using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models
{
    /// <summary>
    /// Brings the specimen to the eucentric height with the beam tilt pair: at zero defocus the defocus measured is
    /// the specimen's height error, which the stage's Z takes off.
    /// </summary>
    public class AutoEucentricBeamTiltAutoFunctionTask : BeamTiltAutoFunctionTask
    {
        public AutoEucentricBeamTiltAutoFunctionTask(ITaskExecutionService taskExecutionService, IAcquireImageTaskFactory acquireImageTaskFactory,
            IImageDataModelFactory imageDataModelFactory, ICrossCorrelationHelper crossCorrelationHelper, IInstrumentLockService instrumentLockService,
            IStatusUpdateService statusUpdateService)
            : base(taskExecutionService, acquireImageTaskFactory, imageDataModelFactory, crossCorrelationHelper, instrumentLockService, statusUpdateService)
        {
        }

        protected override string Name => "Auto eucentric by beam tilt";

        protected override void CorrectDefocus(double defocus)
        {
            var position = Instrument.Column.Stage.Position;
            position.Z -= defocus;
            TaskExecutionService.MoveStage(position, StageAxisMask.Z, 0, StageMovementOptions.None);
        }
    }
}
