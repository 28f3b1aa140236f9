/*
 * Tests two stage activities on the offline instrument. In the first, MoveStageToPositionActivity
 * moves the stage to a valid position and reports one status message. A second move with X past
 * the axis limit then fails with a TaskFailedException wrapping an ArgumentOutOfRangeException,
 * and the stage stays where it was. In the second, the stage starts at 40°, and TiltStageActivity
 * with MoveInSteps tilts it to the tilt scheme's current angle of 10°. Positions are read back
 * from the stage object obtained from the created instrument.
 */
using System;
using System.Collections.Generic;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Applications.Tomography.HealthMonitoring.Events;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.MoveStage;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.Tomography.Tasks.Tests
{
    public class MoveStageTests
    {
        [Fact]
        public void The_stage_moves_to_a_position_and_a_position_outside_the_stage_limits_fails_the_activity()
        {
            // The program's instrument provider, offline: it hands the offline instrument to OmpFactory.
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                // This stage object is the one the activities move, so its Position shows the
                // result of each Execute.
                var stage = provider.CreateInstrument().Column.Stage;
                var status = new StatusUpdateService();
                var messages = new List<string>();
                status.MessageReported += (s, e) => messages.Add(e.Message);
                var builder = new MoveStageToPositionActivityBuilder
                {
                    TomoActivityData = new TomoActivityData(),
                    TomoActivityServices = new TomoActivityServices
                    {
                        StatusUpdateService = status,
                        AlignmentTransformationApplier = new AlignmentTransformationApplier()
                    }
                };

                var move = (MoveStageToPositionActivity)builder.Build();
                // X, Y and Z are in metres and the tilt of 0.1 is in radians.
                move.Position = new StagePosition(2e-6, -3e-6, 1e-6, 0.1, 0);
                move.Execute();
                Assert.Equal((2e-6, -3e-6, 1e-6, 0.1), (stage.Position.X, stage.Position.Y, stage.Position.Z, stage.Position.A));
                // Only the successful move has run so far, and it leaves exactly one status
                // message.
                Assert.Single(messages);

                // 1e-3 m, i.e. 1 mm past the X axis maximum, is a target the stage must refuse.
                var beyondLimit = stage.GetAxesLimits(StageAxisMask.X).Maximum + 1e-3;
                move.Position = new StagePosition(beyondLimit, 0, 0, 0, 0);
                var failure = Assert.Throws<TaskFailedException>(() => move.Execute());
                Assert.IsType<ArgumentOutOfRangeException>(failure.InnerException);
                // X is still 2e-6 from the first move, so the refused move left the stage
                // unchanged.
                Assert.Equal(2e-6, stage.Position.X);
            }
        }

        [Fact]
        public void A_tilt_in_steps_toward_zero_steps_down_to_its_target()
        {
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                var stage = provider.CreateInstrument().Column.Stage;
                // The StageAxisMask.A mask moves only the tilt axis, to 40° ≈ 0.698 rad.
                stage.Move(new StagePosition(0, 0, 0, 40 * Math.PI / 180, 0), false, StageAxisMask.A);
                var tilt = (TiltStageActivity)new TiltStageActivityBuilder
                {
                    // CurrentTiltAngle is given in degrees, while the stage works in radians. The
                    // target 10° is checked as 10·π/180 ≈ 0.1745 rad.
                    TomoActivityData = new TomoActivityData { TiltSchemeParameters = new TiltScheme { CurrentTiltAngle = 10 } },
                    TomoActivityServices = new TomoActivityServices { StatusUpdateService = new StatusUpdateService(), HealthMonitorTomographyEvents = new HealthMonitor() }
                }.Build();

                tilt.MoveInSteps = true;
                tilt.Execute();
                // The comparison uses 9 decimal places, so a stepped tilt must land on the target
                // angle, not merely near it.
                Assert.Equal(10 * Math.PI / 180, stage.Position.A, 9);
            }
        }

        // The health monitor is a program of its own.
        private class HealthMonitor : IHealthMonitorTomographyEvents
        {
            /// <summary>
            /// Each method has an empty body, so the events the tilt activity raises are discarded.
            /// </summary>
            public void RaiseDefocusChanged(double defocus) { }
            public void RaiseStageTilted(double angleInDegrees) { }
            public void RaiseTotalImageShiftChanged(Rendario.Drawing.SizeD totalImageShift) { }
            public void RaiseTiltSeriesNumberOfPositionsChanged(int numberOfPositions) { }
        }
    }
}
