/*
 * Builds a two-image tilt series on the offline instrument and checks the mdoc file that the write
 * activity produces. Last-tilt data is first initialized for a single position. For each angle the
 * test sets the tilt scheme's current step, id and angle, moves the stage, acquires an image,
 * stores it in slot 0 of the last-tilt data and converts its metadata. The mdoc is written once,
 * after all tilts. Its name is the output file name followed by ".mrc.mdoc".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.Mdoc;
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.Tomography.Tasks.Tests
{
    public class MdocTests
    {
        [Fact]
        public void The_mdoc_file_of_a_short_tilt_series_holds_the_series_and_a_section_for_each_offline_camera_image()
        {
            var folder = Path.Combine(Path.GetTempPath(), "TomoMdoc_" + Guid.NewGuid().ToString("N"));
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                // CreateInstrument must run before the tasks below, because they act on the
                // instrument that the provider creates.
                provider.CreateInstrument();
                var tiltScheme = new TiltScheme();
                var data = new TomoActivityData { TiltSchemeParameters = tiltScheme, LastTiltData = new LastTiltData(), OutputParameters = new OutputParameters(folder) { OutputFileName = "Position_1" } };
                var services = new TomoActivityServices { StatusUpdateService = new StatusUpdateService(), InstrumentSettings = new InstrumentSettings(), DirectoryHelper = new DirectoryHelper() };
                var initialize = (InitializeLastTiltDataActivity)new InitializeLastTiltDataActivityBuilder { TomoActivityData = data }.Build();
                initialize.LastTiltDataType = LastTiltDataType.SinglePosition;
                initialize.PositionName = "Position_1";
                initialize.Execute();

                var angles = new[] { 0.0, 3.0 };
                for (var tiltId = 0; tiltId < angles.Length; tiltId++)
                {
                    // The step, tilt id and angle are set before the move and acquisition of each
                    // tilt, so the metadata conversion sees the current tilt.
                    tiltScheme.CurrentExecutionStep = new ExecutionStep(0, tiltId);
                    tiltScheme.CurrentTiltId = tiltId;
                    tiltScheme.CurrentTiltAngle = angles[tiltId];
                    // The stage takes metres and radians. For the second tilt, 3° becomes 3·π/180
                    // ≈ 0.0524 rad. The x and y of 1e-6 and 2e-6 m appear in the mdoc as "1 2".
                    new MoveStageTask { TargetStagePosition = new StagePosition(1e-6, 2e-6, 0, angles[tiltId] * Math.PI / 180, 0) }.Execute();
                    var acquisition = new AcquireImageTask();
                    acquisition.Execute();
                    data.LastTiltData.SetImageData(0, acquisition.Result);
                    new ConvertMetadataActivityBuilder { TomoActivityData = data, TomoActivityServices = services }.Build().Execute();
                }

                new WriteMdocActivityBuilder { TomoActivityData = data, TomoActivityServices = services }.Build().Execute();

                // Line index 1 is the file's second line, which names the image file without the
                // .mdoc extension.
                var lines = File.ReadAllLines(Path.Combine(folder, "Position_1.mrc.mdoc"));
                Assert.Equal("ImageFile = Position_1.mrc", lines[1]);
                // The filter keeps only section headers, tilt angles and stage positions, in file
                // order. This checks one ZValue section per tilt, numbered from 0 and each
                // followed by its own angle.
                Assert.Equal(new[] { "[ZValue = 0]", "TiltAngle = 0", "StagePosition = 1 2", "[ZValue = 1]", "TiltAngle = 3", "StagePosition = 1 2" },
                    lines.Where(l => l.StartsWith("[ZValue") || l.StartsWith("TiltAngle") || l.StartsWith("StagePosition")));
                Directory.Delete(folder, true);
            }
        }
    }
}
