/*
 * Runs the atlas alignment measurement task on an OmpInstrumentProvider instrument in TEM mode and
 * checks where it leaves the objective aperture when the run is stopped and when it fails. Each
 * test inserts the aperture first, builds the task through AtlasAlignmentTaskFactory with mocked
 * calibration, image acquisition and settings copy services, and hands it an atlas of one tile
 * that has no image.
 */
using System.Collections.Generic;
using Applications.SciencesAppsShared.GridAtlas.Persistence;
using Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.Services;
using Moq;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Xunit;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Tests
{
    public class AlignmentStopTests
    {
        [Fact]
        public void An_atlas_alignment_stopped_while_selecting_its_tile_ends_stopped_with_no_transformation_and_the_aperture_retracted()
        {
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                provider.CreateInstrument();
                var microscope = new MicroscopeService(provider);
                var aperture = microscope.GetApertureMechanism(ApertureMechanismId.OBJ);
                // The mechanism is enabled before insertion, and the insert must report success so
                // the test starts from Inserted.
                aperture.Enable();
                Assert.True(new ObjectiveApertureOperator(microscope).InsertObjectiveAperture());
                var status = new StatusUpdateService();
                var factory = new AtlasAlignmentTaskFactory(new TaskExecutionService(provider), status, Mock.Of<ICalibrationService>(),
                    new MicroscopeImagingContextProxy(), new ObjectiveApertureOperatorFactory(microscope), Mock.Of<IAcquireImageTaskFactory>(),
                    new AlignmentTransformationApplier(), new ConfigHelper(), Mock.Of<IMicroscopeSettingsCopyService>());
                var atlas = new AtlasXml();
                atlas.TileList.Add(new TileXml { Id = 1 });
                // The cast reaches AtlasTransformation and IsReliable, which the assertions read
                // after the stop.
                var task = (MeasureAtlasTransformationTask)factory.CreateMeasurementTask(atlas);
                var states = new List<TaskExecutionStatus>();
                // Every status change is recorded in order of arrival for the sequence check
                // below.
                task.ExecutionStatusChange += (s, e) => states.Add(e.Data);
                status.StatusUpdatePosted += (s, e) =>
                {
                    // Matched on the exact text, two dots included; if the task posts other text,
                    // Stop is never called and the run is not stopped here.
                    if (e.Message == "Selecting tile..")
                    {
                        task.Stop();
                    }
                };

                // A stopped run ends Execute by throwing TaskStoppedException rather than by
                // returning.
                Assert.Throws<TaskStoppedException>(() => task.Execute());

                // Exactly these three states in this order; no other state is posted on the stop
                // path.
                Assert.Equal(new[] { TaskExecutionStatus.Running, TaskExecutionStatus.Stopping, TaskExecutionStatus.Stopped }, states.ToArray());
                Assert.Null(task.AtlasTransformation);
                Assert.False(task.IsReliable);
                // The stopped run leaves the atlas without an alignment tile.
                Assert.Null(atlas.AlignmentTileId);
                // Retracted before the stop; the run never got to put it back.
                Assert.Equal(ApertureMechanismState.Retracted, aperture.State);
            }
        }

        [Fact]
        public void An_atlas_alignment_that_fails_for_want_of_a_tile_image_puts_the_aperture_back()
        {
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                provider.CreateInstrument();
                var microscope = new MicroscopeService(provider);
                var aperture = microscope.GetApertureMechanism(ApertureMechanismId.OBJ);
                aperture.Enable();
                Assert.True(new ObjectiveApertureOperator(microscope).InsertObjectiveAperture());
                var factory = new AtlasAlignmentTaskFactory(new TaskExecutionService(provider), new StatusUpdateService(), Mock.Of<ICalibrationService>(),
                    new MicroscopeImagingContextProxy(), new ObjectiveApertureOperatorFactory(microscope), Mock.Of<IAcquireImageTaskFactory>(),
                    new AlignmentTransformationApplier(), new ConfigHelper(), Mock.Of<IMicroscopeSettingsCopyService>());
                var atlas = new AtlasXml();
                atlas.TileList.Add(new TileXml { Id = 1 });

                // With no image on its only tile the run fails, and Execute reports that as
                // TaskFailedException.
                Assert.Throws<TaskFailedException>(() => factory.CreateMeasurementTask(atlas).Execute());

                // Unlike the stop path above, the failure path restores the aperture to Inserted.
                Assert.Equal(ApertureMechanismState.Inserted, aperture.State);
            }
        }
    }
}
