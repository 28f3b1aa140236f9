/*
 * Performs an alpha backlash cycle on the stage: it tilts alpha 2 degrees away from the current
 * angle, in a direction chosen by BacklashADirection, and then tilts back to the starting angle.
 * Both moves go through one injected move-stage task, which is set up for absolute, alpha-only
 * moves without nested backlash. The start and destination angles are kept in fields between the
 * steps. Execute must run the steps in this order, since each step reads fields written by the one
 * before.
 */
using System.ComponentModel;

using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;


using Applications.SciencesAppsShared.Types.Extensions;

namespace Applications.Tomography.Tasks
{
    public class ApplyAlphaBacklashTask : IApplyAlphaBacklashTask
    {
        #region Members

        // Keep these as Info level, they are used within releases to evaluate extended Q2.13-39 R75-1, R74-5
        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof(ApplyAlphaBacklashTask));

        private const double DefaultBacklashRotationInDegrees = 2.0;
        private double _initialAlphaAngleInRads;
        private double _destinationAlphaAngleInRads;
        /// <summary>
        /// The magnitude is always 2 degrees (about 0.0349 rad); only its sign changes, and the
        /// sign persists across Execute calls on the same instance.
        /// </summary>
        private double _backlashAlphaInRads = DefaultBacklashRotationInDegrees.ToRadians();
        private readonly IMoveStageTask _moveStageTask;

        #endregion

        #region Constructors

        // Just used by builder where no Delay is required.
        public ApplyAlphaBacklashTask(IMoveStageTask moveStageTask)
        {
            _moveStageTask = moveStageTask;
        }

        #endregion

        #region Properties

        public BackLashADirection BacklashADirection { get; set; }

        public double StageRelaxationTime { get; set; }

        #endregion

        #region Methods

        public void Execute()
        {
            UpdateBacklashDirection();

            CalculateBacklashAlphaAngleDestination();

            PrepareMoveStageTask();
            PerformBacklashMove();
            MoveBackToInitialPosition();
        }

        private void UpdateBacklashDirection()
        {
            // Sign rule: Positive makes the value negative and Negative makes it positive,
            // whatever it was before. With destination = initial - backlash, Positive starting at
            // 30° (0.5236 rad) gives 0.5236 + 0.0349 = 0.5585 rad (32°), and Negative gives 28°.
            // Any other value, including None, throws InvalidEnumArgumentException before the
            // stage moves.
            switch (BacklashADirection)
            {
                case BackLashADirection.Positive:
                    if (_backlashAlphaInRads > double.Epsilon)
                    {
                        _backlashAlphaInRads = -_backlashAlphaInRads;
                    }
                    break;
                case BackLashADirection.Negative:
                    if (_backlashAlphaInRads < double.Epsilon)
                    {
                        _backlashAlphaInRads = -_backlashAlphaInRads;
                    }
                    break;
                default:
                    throw new InvalidEnumArgumentException("direction", (int)BacklashADirection, typeof(BackLashADirection));
            }
        }

        private void CalculateBacklashAlphaAngleDestination()
        {
            // The start angle is read from the live stage position at execution time, and it is
            // the angle the stage is returned to afterwards.
            _initialAlphaAngleInRads = OmpFactory.Instrument.Column.Stage.Position.A;
            _destinationAlphaAngleInRads = _initialAlphaAngleInRads - _backlashAlphaInRads;
        }

        private void PrepareMoveStageTask()
        {
            // Initialize move stage task to apply stage alpha backlash 
            _moveStageTask.DoMoveRelative = false;
            _moveStageTask.MovementMask = StageAxisMask.Alpha;
            _moveStageTask.DoApplyBacklash = false; //Don't recursively call 
            _moveStageTask.BackLashADirection = BackLashADirection.None;
            _moveStageTask.UsePiezoWhenAvailable = false;
        }

        private void PerformBacklashMove()
        {
            // The outward move gets no relaxation; the configured StageRelaxationTime is applied
            // only on the return move below.
            _moveStageTask.RelaxationTime = 0;
            _moveStageTask.TargetStagePosition = new StagePosition(0, 0, 0, _destinationAlphaAngleInRads, 0);

            _log.Developer1.Information(nameof(PerformBacklashMove), $"Moving stage to {_destinationAlphaAngleInRads.ToDegrees():F2}°.");

            _moveStageTask.Execute();
        }

        private void MoveBackToInitialPosition()
        {
            _moveStageTask.RelaxationTime = StageRelaxationTime;
            _moveStageTask.TargetStagePosition = new StagePosition(0, 0, 0, _initialAlphaAngleInRads, 0);

            _log.Developer1.Information(nameof(MoveBackToInitialPosition), $"Moving stage to {_initialAlphaAngleInRads.ToDegrees()}°.");

            _moveStageTask.Execute();
        }
        #endregion
    }
}
