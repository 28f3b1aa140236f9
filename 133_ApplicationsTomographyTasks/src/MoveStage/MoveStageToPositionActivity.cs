/*
 * Moves the stage to an absolute position, optionally passing that position first through the
 * session's current alignment transformation. Execute validates and configures the move stage
 * task, reports the target coordinates, runs the move, and forwards settling time updates as
 * status messages while the move runs. Any failure is rethrown as TaskFailedException, and the
 * settling handler is detached in every case. Position must be set before Execute, while Mask and
 * ApplyCurrentAlignmentTransformation are optional.
 */
using System;
using System.Collections.Generic;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Applications.SciencesAppsShared.Types.Extensions;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.HelperClasses;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.MoveStage
{
    public class MoveStageToPositionActivity : IMoveStageToPositionActivity
    {
        private readonly ITomoActivityData _activityData;
        private readonly IMoveStageTask _moveStageTask;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly IAlignmentTransformationApplier _alignmentTransformationApplier;

        /// <summary>
        /// Defaults to X, Y, Z and Alpha. Clearing a flag leaves that axis out of both the move and
        /// the reported coordinates.
        /// </summary>
        public StageAxisMask Mask { private get; set; } = StageAxisMask.X | StageAxisMask.Y | StageAxisMask.Z | StageAxisMask.Alpha;

        public MoveStageToPositionActivity(ITomoActivityData activityData,
                                           IMoveStageTask moveStageTask,
                                           IStatusUpdateService statusUpdateService,
                                           IAlignmentTransformationApplier alignmentTransformationApplier)
        {
            // Every dependency is checked for null here, and the fields are readonly, so Execute
            // never works with a null collaborator.
            _activityData = activityData ?? throw new ArgumentNullException(nameof(activityData));
            _statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
            _alignmentTransformationApplier = alignmentTransformationApplier ?? throw new ArgumentNullException(nameof(alignmentTransformationApplier));
            _moveStageTask = moveStageTask ?? throw new ArgumentNullException(nameof(moveStageTask));
        }

        /// <summary>
        /// In case no alignment transformation is to be applied,
        /// the position is used as it is.
        /// In case of the enabled transformation, this task applies the current alignment transformation 
        /// to the given position before moving the stage.
        /// </summary>
        public StagePosition? Position { private get; set; }

        /// <summary>
        /// The boolean sets weather an already existing alignment transformation
        /// should be applied to the given position.
        /// </summary>
        public bool ApplyCurrentAlignmentTransformation { private get; set; }

        public void Execute()
        {
            try
            {
                // Throws InvalidOperationException when Position is unset; the catch below wraps
                // that like any other failure.
                PrepareTask();
                ReportStatus();
                _moveStageTask.Execute();
            }
            catch (Exception exception)
            {
                // Every exception leaves as TaskFailedException, with its message appended to the
                // prefix and the original kept as the inner exception.
                throw new TaskFailedException("Error when trying to move stage: " + exception.Message, exception);
            }
            finally
            {
                // Runs after success or failure, so repeated Execute calls on this activity do not
                // pile up handlers and duplicate settling messages.
                CompleteTask();
            }
        }

        private void PrepareTask()
        {
            if (!Position.HasValue)
            {
                throw new InvalidOperationException("StagePosition was not specified for the activity.");
            }

            // The transformation is read from the activity data when Execute runs, not when
            // Position was set.
            StagePosition stagePosition = ApplyCurrentAlignmentTransformation
                ? _alignmentTransformationApplier.ApplyForwardTransform(Position.Value, _activityData.CurrentAlignmentTransformation)
                : Position.Value;

            _moveStageTask.TargetStagePosition = stagePosition;
            // Relative moves and piezo use are both switched off for this move.
            _moveStageTask.DoMoveRelative = false;
            _moveStageTask.MovementMask = Mask;
            _moveStageTask.UsePiezoWhenAvailable = false;

            // Subscribed only after all settings are applied; CompleteTask removes it.
            _moveStageTask.SettlingTimeUpdateNotification += SettlingTimeUpdateNotificationHandler;
        }

        private void ReportStatus()
        {
            // The text comes from the task's own target and mask, so it shows the transformed
            // position. For example, a mask of X and Alpha gives "Revisiting position with
            // coordinates: X=12.35 μm, A=30.00°." for an X that converts to 12.346 μm and an angle
            // of 30 degrees.
            _statusUpdateService.ReportMessage("Revisiting position with coordinates: " + string.Join(", ", GetStringRepresentationOfStagePosition()) + ".");
        }

        private static string GetMicronValue(string axis, double value)
        {
            double micronsValue = value.ToMicrons();
            // Rounds to two decimals, with midpoints going away from zero (e.g. -0.125 becomes
            // -0.13). Trailing zeros are not padded, so 2.5 prints as 2.5, and the current
            // culture's number format is used.
            return $"{axis}={Math.Round(micronsValue, 2, MidpointRounding.AwayFromZero)} μm";
        }

        private static string GetDegreesValue(string axis, double value)
        {
            double degreeValue = value.ToDegrees();
            // Unlike the micron values, F2 always prints two decimals, so 30 shows as 30.00°.
            return $"{axis}={degreeValue.RoundToClosestAngleInDegrees(2):F2}°";
        }

        private void CompleteTask()
        {
            _moveStageTask.SettlingTimeUpdateNotification -= SettlingTimeUpdateNotificationHandler;
        }

        private void SettlingTimeUpdateNotificationHandler(object sender, int relaxationTimeMilliseconds)
        {
            // Integer division truncates, so 2999 ms shows as 2s left and anything under 1000 ms
            // as 0s.
            _statusUpdateService.ReportMessage($"Move stage is settling, {relaxationTimeMilliseconds / 1000}s left.");
        }

        /// <summary>
        /// A lazy iterator over the task's mask and target in the fixed order X, Y, Z, Alpha,
        /// enumerated once by string.Join. Only these four axes are ever listed, whatever other
        /// flags the mask holds.
        /// </summary>
        private IEnumerable<string> GetStringRepresentationOfStagePosition()
        {
            if (_moveStageTask.MovementMask.HasFlag(StageAxisMask.X))
            {
                yield return GetMicronValue(nameof(StagePosition.X), _moveStageTask.TargetStagePosition.X);
            }

            if (_moveStageTask.MovementMask.HasFlag(StageAxisMask.Y))
            {
                yield return GetMicronValue(nameof(StagePosition.Y), _moveStageTask.TargetStagePosition.Y);
            }

            if (_moveStageTask.MovementMask.HasFlag(StageAxisMask.Z))
            {
                yield return GetMicronValue(nameof(StagePosition.Z), _moveStageTask.TargetStagePosition.Z);
            }

            if (_moveStageTask.MovementMask.HasFlag(StageAxisMask.Alpha))
            {
                yield return GetDegreesValue(nameof(StagePosition.A), _moveStageTask.TargetStagePosition.A);
            }
        }
    }
}
