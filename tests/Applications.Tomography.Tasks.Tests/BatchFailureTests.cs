/*
 * Tests how tomography batch activities react to non-compliant positions, unreachable stage
 * targets, failing moves and a closed column. Each test fills a TomoActivityData with
 * BatchParameters and the TomoActivityServices it needs, runs an activity built by its builder or
 * constructor, and checks what it throws, where the stage ends up, which recipe status the batch
 * holds or which messages the StatusUpdateService reports. The stage and vacuum tests work on an
 * instrument from OmpInstrumentProvider.
 */
using System;
using System.Collections.Generic;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Applications.Tomography.Datamodel;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.PhasePlate;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.Tomography.Tasks.Tests
{
    public class BatchFailureTests
    {
        [Fact]
        public void The_phase_plate_check_of_a_batch_stops_it_at_a_position_defined_without_the_phase_plate()
        {
            // Both positions start with the phase plate in use, so the first check must pass
            // without a message.
            var positions = new[] { new BatchPosition { Name = "Position 1", UsePhasePlate = true }, new BatchPosition { Name = "Position 2", UsePhasePlate = true } };
            var status = new StatusUpdateService();
            var errors = new List<string>();
            // Every reported message is collected, not only errors, so the empty check below means
            // the compliant batch reports nothing at all.
            status.MessageReported += (s, e) => errors.Add(e.Message);
            var data = new TomoActivityData { BatchParameters = new BatchParameters(positions), SessionParameters = new Session() };
            var check = new PhasePlateBatchComplianceCheckActivityBuilder { TomoActivityData = data, TomoActivityServices = new TomoActivityServices { StatusUpdateService = status } }.Build();
            check.Execute();
            Assert.Empty(errors);

            // The next Execute of the same check is expected to see this change, stop the batch
            // and report one message naming Position 2.
            positions[1].UsePhasePlate = false;
            Assert.Throws<TaskStoppedException>(() => check.Execute());
            Assert.Single(errors, m => m.Contains("Position 2"));
        }

        [Fact]
        public void A_position_outside_the_stage_limits_fails_its_revisit_leaves_the_stage_and_its_status_and_is_reported_failed_on_the_next_run()
        {
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                var stage = provider.CreateInstrument().Column.Stage;
                // A target 1e-3 above the stage's X maximum, so the move to it is out of range.
                var beyondLimit = stage.GetAxesLimits(StageAxisMask.X).Maximum + 1e-3;
                // Status Acquiring is set so the test can show that the failed revisit leaves the
                // position's status untouched.
                var outside = new BatchPosition { Name = "Position 1", StagePosition = new StagePosition(beyondLimit, 0, 0, 0, 0), Status = BatchPositionStatus.Acquiring };
                var inside = new BatchPosition { Name = "Position 2", StagePosition = new StagePosition(2e-6, -1e-6, 0, 0, 0), Status = BatchPositionStatus.Acquiring };
                var batch = new BatchParameters(new IBatchPosition[] { outside, inside });
                var status = new StatusUpdateService();
                var reported = new List<string>();
                // Only status updates are collected here; the final check shows that nothing
                // before the report activity posts one.
                status.StatusUpdatePosted += (s, e) => reported.Add(e.Message);
                var data = new TomoActivityData { BatchParameters = batch };
                var services = new TomoActivityServices { StatusUpdateService = status, AlignmentTransformationApplier = new AlignmentTransformationApplier() };
                // Cast to the concrete activity so the recipe status it writes into the batch can
                // be set, as after a failed preparation.
                var executionStatus = (UpdateBatchPositionRecipeExecutionStatusActivity)new UpdateBatchPositionRecipeExecutionStatusActivityBuilder { TomoActivityData = data }.Build();

                // Run 0 takes the out-of-range position; run 1 below takes the one inside the
                // limits.
                batch.SetCurrentBatchRun(0);
                // The batch position recipe catches the failure of its preparation and marks the run so.
                var failure = Record.Exception(() => new RevisitBatchPositionActivityBuilder { TomoActivityData = data, TomoActivityServices = services }.Build().Execute());
                executionStatus.BatchPositionRecipeExecutionStatus = BatchPositionRecipeExecutionStatus.PreparationFailed;
                executionStatus.Execute();

                Assert.IsType<ArgumentOutOfRangeException>(failure);
                // The stage is expected to stay at X 0, so no part of the rejected move was
                // applied.
                Assert.Equal(0, stage.Position.X);
                Assert.Equal(BatchPositionRecipeExecutionStatus.PreparationFailed, batch.CurrentBatchPositionRecipeExecutionStatus);
                Assert.Equal(BatchPositionStatus.Acquiring, outside.Status);

                batch.SetCurrentBatchRun(1);
                new RevisitBatchPositionActivityBuilder { TomoActivityData = data, TomoActivityServices = services }.Build().Execute();
                // The inside position's X of 2e-6 must be reached, compared to 12 decimal places.
                Assert.Equal(2e-6, stage.Position.X, 12);

                // A position that failed in an earlier run is reported and passed over unless chosen by hand.
                inside.Status = BatchPositionStatus.Failed;
                new ReportCurrentBatchPositionStatusActivityBuilder { TomoActivityData = data, TomoActivityServices = services }.Build().Execute();
                // The list must hold only this message, so neither revisit posted a status update.
                Assert.Equal(new[] { "The current batch position with name Position 2 is failed previously. The tilt series acquisition will move to the next position. To reacquire this position please select it manually." }, reported);
            }
        }

        [Fact]
        public void A_failure_of_the_revisit_move_other_than_a_stage_not_ready_fails_the_revisit()
        {
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                provider.CreateInstrument();
                var batch = new BatchParameters(new IBatchPosition[] { new BatchPosition { Name = "Position 1", StagePosition = new StagePosition(2e-6, 0, 0, 0, 0) } });
                batch.SetCurrentBatchRun(0);
                // Built directly rather than through its builder, so a MoveStageTask with a
                // throwing delay can be passed in.
                var revisit = new RevisitBatchPositionActivity(new TomoActivityData { BatchParameters = batch }, new StatusUpdateService(),
                    new AlignmentTransformationApplier(), new MoveStageTask(new FailingDelay()));

                // The TaskFailedException thrown by the delay reaches the caller with its message
                // unchanged.
                var failure = Assert.Throws<TaskFailedException>(() => revisit.Execute());
                Assert.Equal("The stage did not settle.", failure.Message);
            }
        }

        // The wait after the move, which the program takes from the task library.
        private class FailingDelay : IDelayTask
        {
            /// <summary>
            /// Throws on every call, so each MoveStageTask built with it fails with this message.
            /// </summary>
            public void Execute() => throw new TaskFailedException("The stage did not settle.");
        }

        [Fact]
        public void The_microscope_check_of_a_position_fails_while_the_column_valves_are_closed()
        {
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                var instrument = provider.CreateInstrument();
                // Built before the valves are set, so the check reads the valve state when it
                // executes, not when it is built.
                var check = new CheckMicroscopeOperationalActivityBuilder { TomoActivityServices = new TomoActivityServices { StatusUpdateService = new StatusUpdateService() } }.Build();
                instrument.Vacuum.OpenColumnValves();
                check.Execute();

                instrument.Vacuum.CloseColumnValves();
                // With the column valves closed, the same check throws
                // MicroscopeIsNotReadyException.
                Assert.Throws<MicroscopeIsNotReadyException>(() => check.Execute());
            }
        }
    }
}
