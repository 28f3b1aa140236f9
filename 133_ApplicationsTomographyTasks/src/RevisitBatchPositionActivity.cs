/*
 * Moves the stage back to a stored batch position, corrected for how the sample alignment has
 * changed since that position was recorded. Each Execute configures the injected move-stage task
 * and attaches a settling handler, reports the target coordinates, runs the move, and detaches the
 * handler in a finally block. While the move runs, settling-time notifications from the task
 * become status messages.
 */
using System;
using System.ComponentModel;
using Applications.SciencesAppsShared.Types.Extensions;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;
using Rendario.Types;
using Applications.SciencesAppsShared.Types.AtlasAlignment;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Activity that revisits a particular batch position. It fully navigates to revisit and adjust focus.
    /// </summary>
    [Description("Revisit Batch Position")]
    public class RevisitBatchPositionActivity : ITask
    {
        private readonly IStatusUpdateService _statusUpdateService = null;

        public RevisitBatchPositionActivity(ITomoActivityData activityData, IStatusUpdateService statusUpdateService, 
            IAlignmentTransformationApplier alignmentTransformationApplier, IMoveStageTask moveStageTask)
        {
            _statusUpdateService = statusUpdateService;
            ActivityData = activityData;
            AlignmentTransformationApplier = alignmentTransformationApplier;
            MoveStageTask = moveStageTask;
        }

        /// <summary>
        /// Shared tomography data that supplies the current batch position and the current
        /// alignment transformation.
        /// </summary>
        protected ITomoActivityData ActivityData { get; }

        protected IMoveStageTask MoveStageTask { get; }
        protected IAlignmentTransformationApplier AlignmentTransformationApplier { get; }

        private void PrepareTask()
        {
            var targetStagePosition = ActivityData.BatchParameters.CurrentBatchPosition.StagePosition;
            // The position's stored backward transformation and the current alignment
            // transformation are both applied to the stored stage position, giving the target for
            // the present alignment.
            targetStagePosition = AlignmentTransformationApplier.
                ApplyBackwardAndForwardTransform(targetStagePosition,
                ActivityData.CurrentAlignmentTransformation,
                ActivityData.BatchParameters.CurrentBatchPosition.BackwardAlignmentTransformation);

            MoveStageTask.TargetStagePosition = targetStagePosition;
            // This is an absolute move over X, Y, Z and alpha only, without the piezo stage, so
            // the stored coordinates are reached directly.
            MoveStageTask.DoMoveRelative = false;
            MoveStageTask.MovementMask = StageAxisMask.X | StageAxisMask.Y | StageAxisMask.Z | StageAxisMask.Alpha;
            MoveStageTask.UsePiezoWhenAvailable = false;
            MoveStageTask.SettlingTimeUpdateNotification += SettlingTimeUpdateNotificationHandler;
        }

        public void Execute()
        {
            try
            {
                PrepareTask();

                // Stage coordinates are multiplied by 1e6 to show micrometres, rounded to two
                // decimals with halves away from zero. For example, X = 1.23456e-5 gives 12.3456,
                // which reports as 12.35 μm. The alpha angle is shown in degrees.
                _statusUpdateService.ReportMessage(
                    $"Revisiting position with coordinates: X={Math.Round(MoveStageTask.TargetStagePosition.X * 1e6, 2, MidpointRounding.AwayFromZero)} μm," +
                    $" Y={Math.Round(MoveStageTask.TargetStagePosition.Y * 1e6, 2, MidpointRounding.AwayFromZero)} μm," +
                    $" Z={Math.Round(MoveStageTask.TargetStagePosition.Z * 1e6, 2, MidpointRounding.AwayFromZero)} μm," +
                    $" A={MoveStageTask.TargetStagePosition.A.ToDegrees().RoundToClosestAngleInDegrees(2):F2}°.");

                MoveStageTask.Execute();
            }
            catch (TaskFailedException e)
            {
                // Only the stage-not-ready failure is rethrown with a prefix; any other
                // TaskFailedException is rethrown as it is.
                if (e.Message.Equals(Resources.StageIsNotReadyMessage))
                {
                    throw new TaskFailedException("Error when trying to move stage: " + e.Message, e);
                }
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the settling handler attached in PrepareTask
                // does not stay on the move task after this call.
                CompleteTask();
            }
        }

        private void CompleteTask()
        {
            MoveStageTask.SettlingTimeUpdateNotification -= SettlingTimeUpdateNotificationHandler;
        }

        private void SettlingTimeUpdateNotificationHandler(object sender, int relaxationTime)
        {
            // relaxationTime is divided by 1000 with integer division, which truncates, so 2500
            // reports as 2s left.
            _statusUpdateService.ReportMessage($"Tilting Stage is settling, {relaxationTime / 1000}s left.");
        }
    }
}
