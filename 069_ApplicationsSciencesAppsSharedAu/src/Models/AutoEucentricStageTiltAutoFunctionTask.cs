using System;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models
{
    /// <summary>
    /// Brings the specimen to the eucentric height with a stage tilt pair: tilted by +a and -a about the stage's X
    /// axis, a specimen off the eucentric height by dz moves by 2 dz sin a across it (along Y), which the stage's Z takes off.
    /// </summary>
    public class AutoEucentricStageTiltAutoFunctionTask : AutoFunctionTripleImageTask
    {
        /// <summary>
        /// The stage tilt of each side of the pair, in radians (ten degrees).
        /// </summary>
        public const double TiltAngle = Math.PI / 18;

        private StagePosition _before;

        public AutoEucentricStageTiltAutoFunctionTask(ITaskExecutionService taskExecutionService, IAcquireImageTaskFactory acquireImageTaskFactory,
            IImageDataModelFactory imageDataModelFactory, ICrossCorrelationHelper crossCorrelationHelper, IInstrumentLockService instrumentLockService,
            IStatusUpdateService statusUpdateService)
            : base(taskExecutionService, acquireImageTaskFactory, imageDataModelFactory, crossCorrelationHelper, instrumentLockService, statusUpdateService)
        {
        }

        protected override string Name => "Auto eucentric by stage tilt";

        protected override void Tilt(int side)
        {
            if (side < 0)
            {
                _before = Instrument.Column.Stage.Position;
            }

            var position = _before;
            position.A = _before.A + side * TiltAngle;
            TaskExecutionService.MoveStage(position, StageAxisMask.A, 0, StageMovementOptions.None);
        }

        protected override void RestoreTilt()
        {
            TaskExecutionService.MoveStage(_before, StageAxisMask.A, 0, StageMovementOptions.None);
        }

        protected override void Correct(double shiftX, double shiftY)
        {
            var position = Instrument.Column.Stage.Position;
            position.Z -= shiftY / (2 * Math.Sin(TiltAngle));
            TaskExecutionService.MoveStage(position, StageAxisMask.Z, 0, StageMovementOptions.None);
        }
    }
}
