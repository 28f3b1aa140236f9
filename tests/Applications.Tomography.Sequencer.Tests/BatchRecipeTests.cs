/*
 * Runs a two-position tomography batch end to end on the offline transmission instrument, through
 * real files in a temporary folder. The positions are first added to the session's list with their
 * search images. They are then turned into BatchPosition objects, and tracking images are saved
 * for them. Next the preparation recipe runs, followed by one position recipe per position. The
 * test checks where the stage went, the metadata and image files of each tilt series, and the
 * stored status. A last run, with the stage kept busy, must fail before anything is acquired.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Applications.Tomography.BusinessLogic.Persistence;
using Applications.Tomography.Datamodel;
using Applications.Tomography.HealthMonitoring.Events;
using Applications.Tomography.Sequencer.CompositeActivity;
using Applications.Tomography.Sequencer.TomographyRecipeBuilder;
using Applications.Tomography.Sequencer.TomographyRecipeBuilder.BatchRecipeBuilder;
using Applications.Tomography.Tasks;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.Tests;
using Applications.Tomography.UserInterfaceWpf.Models.BatchPositions;
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;
using Rendario.Drawing;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.Tomography.Sequencer.Tests
{
    public class BatchRecipeTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "TomoBatch_" + Guid.NewGuid().ToString("N"));

        public BatchRecipeTests() => Directory.CreateDirectory(_folder);

        public void Dispose() => Directory.Delete(_folder, true);

        [Fact]
        public void A_batch_of_two_positions_moves_the_stage_to_each_and_writes_a_short_tilt_series_there_and_fails_a_position_whose_stage_is_kept_busy()
        {
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                var stage = provider.CreateInstrument().Column.Stage;
                // The batch positions screen adds the positions, with their search images, to the session's list (060).
                var status = new StatusUpdateService();
                var accessor = new ParameterAccessor(_folder, new BatchPositionFileHandlerFactory(new DataContractToXml<IBatchPositionsList>(typeof(BatchPositionsList)), new DirectoryHelper()));
                // The list file has to exist before positions can be added to it.
                accessor.GetBatchPositionsListFileHandler().CreateDefaultFileIfItDoesNotExist(() => new BatchPositionsList());
                var dataAccess = new BatchPositionsDataAccess(accessor, status, new BatchDirectoryHelper(accessor, status, new DirectoryHelper()), new DirectoryHelper(), new FileSystemProvider(), new MicroscopeImageReaderFactory());
                // Each tuple holds a name and a stage X and Y in metres; these are the positions
                // the stage is later expected to reach.
                foreach (var (name, x, y) in new[] { ("Position_1", 2e-6, -1e-6), ("Position_2", -3e-6, 4e-6) })
                {
                    var search = new AcquireImageTask();
                    search.Execute();
                    var model = new BatchPositionDataModel(1, name) { StagePosition = new StagePosition(x, y, 0) };
                    // Validation takes the model, the search image and default lamella parameters;
                    // its Value is what gets stored, and the add must succeed.
                    Assert.True(dataAccess.AddBatchPosition(dataAccess.ValidateBatchPosition(model, true, search.Result, new LamellaParameters()).Value, search.Result, null, 0));
                }
                // No part loads the list into the batch: the host hands its entries on as the batch's positions.
                var positions = dataAccess.LoadBatchPositions().Cast<BatchPositionParameters>().Select(p => new BatchPosition
                    { Name = p.Name, StagePosition = new StagePosition(p.StagePositionX, p.StagePositionY, p.StagePositionZ, p.StagePositionA, 0), Status = p.BatchPositionStatus, UsePhasePlate = p.UsePhasePlate }).ToArray();
                // The presets repository holds the three presets named here, in a file inside the
                // batch folder.
                var presets = new MicroscopeConfigRepository(new ModuleConfigurationService<MicroscopeSettings>(
                    Path.Combine(_folder, "Presets.xml"), "Exposure", "PrimaryAcquisitionExposure", "Search"));
                var batchPositions = new BatchPositionService(_folder, new DataContractToXml<IBatchPositionsList>(typeof(BatchPositionsList)), new DirectoryHelper(), status);
                // The tracking images that the batch's preparation saves for each position.
                foreach (var position in positions)
                {
                    var acquisition = new AcquireImageTask();
                    acquisition.Execute();
                    // Each image goes to the path the batch position service gives for a tracking
                    // image of that position.
                    new MicroscopeImageWriter().Save(batchPositions.GetImagePath(position, BatchImageType.Tracking), acquisition.Result, false);
                }
                // The tilt scheme has group 0 with 0° and 3° and group 1 with -3°; the series is
                // acquired in that order, and -3° is the last angle.
                var data = new TomoActivityData
                {
                    BatchParameters = new BatchParameters(positions),
                    SessionParameters = new Session(),
                    TiltSchemeParameters = new TiltScheme { TiltSchemeAngles = new Dictionary<int, IList<double>> { [0] = new List<double> { 0, 3 }, [1] = new List<double> { -3 } } },
                    OutputParameters = new OutputParameters(_folder),
                    LastTiltData = new LastTiltData(),
                    TomoSequencerSettings = new SequencerSettings { MicroscopeSettingsService = presets }
                };
                var messages = new List<string>();
                status.MessageReported += (s, e) => messages.Add(e.Message);
                var services = new TomoActivityServices
                {
                    StatusUpdateService = status,
                    MicroscopeService = new MicroscopeService(provider),
                    ConfigHelper = new ConfigHelper(),
                    DirectoryHelper = new DirectoryHelper(),
                    InstrumentSettings = new InstrumentSettings(),
                    PresetManager = new PresetModeManager(presets),
                    BatchPositionService = batchPositions,
                    AlignmentTransformationApplier = new AlignmentTransformationApplier(),
                    HealthMonitorTomographyEvents = new HealthMonitor(),
                    TomoTaskScheduler = new TomoTaskScheduler()
                };
                var library = new RecipeLibrary(data, services);
                var builder = new BatchPositionRecipeBuilder(data, services, library, new RecipeBuilderFactory(data, services, library));

                // Preparation must run before any position recipe, and it must post no message.
                new BatchPreparationRecipeBuilder(services, data, library).BuildRecipe().Execute();
                Assert.Empty(messages);
                var reached = new List<(double, double, double)>();
                foreach (var position in positions)
                {
                    // The same builder is used for each position, and each build goes to the next
                    // one; the first build reaches (2e-6, -1e-6).
                    builder.BuildRecipe().Execute();
                    // The tilt angle is read in radians and converted to degrees, rounded to 6
                    // places, so the last angle shows as -3.0.
                    reached.Add((stage.Position.X, stage.Position.Y, Math.Round(stage.Position.A * 180 / Math.PI, 6)));
                }

                Assert.Equal(new[] { (2e-6, -1e-6, -3.0), (-3e-6, 4e-6, -3.0) }, reached);
                // Each position recipe posts one "Revisiting position" message, so two positions
                // give two.
                Assert.Equal(2, messages.Count(m => m.StartsWith("Revisiting position")));
                Assert.All(dataAccess.LoadBatchPositions(), p => Assert.Equal(BatchPositionStatus.Done, p.BatchPositionStatus));
                foreach (var position in positions)
                {
                    var mdoc = File.ReadAllLines(Path.Combine(_folder, position.Name + ".mrc.mdoc"));
                    // The metadata file lists the angles in acquisition order: 0, 3, -3.
                    Assert.Equal(new[] { "TiltAngle = 0", "TiltAngle = 3", "TiltAngle = -3" }, mdoc.Where(l => l.StartsWith("TiltAngle")));
                    var images = Directory.GetFiles(_folder, position.Name + "_*.mrc").Select(Path.GetFileName).OrderBy(f => f).ToArray();
                    // The substring runs from the end of the name to the underscore after the
                    // angle; searching from name length + 5 skips the underscore after the index.
                    // For "Position_1_000_0.00_…" this gives "_000_0.00_".
                    Assert.Equal(new[] { "_000_0.00_", "_001_3.00_", "_002_-3.00_" }, images.Select(f => f.Substring(position.Name.Length, f.IndexOf('_', position.Name.Length + 5) - position.Name.Length + 1)));
                    // Each image file must be larger than 1024 bytes, so it holds image data and
                    // not just a header.
                    Assert.All(images, f => Assert.True(new FileInfo(Path.Combine(_folder, f)).Length > 1024));
                }

                // The first position chosen again while the stage is kept busy: its revisit fails the recipe before anything is acquired.
                data.BatchParameters.SetCurrentBatchRun(-1);
                // Jogging Z keeps the stage busy, so the next stage move fails.
                stage.StartJogging(StageAxisMask.Z, 1e-9);
                var failure = Assert.Throws<TaskFailedException>(() => builder.BuildRecipe().Execute());
                // Jogging is stopped before the asserts, so a failing assert cannot leave the
                // stage moving.
                stage.StopJogging(StageAxisMask.Z);
                Assert.StartsWith("Error when trying to move stage: ", failure.Message);
                // The failure is recorded as a preparation failure on the batch parameters.
                Assert.Equal(BatchPositionRecipeExecutionStatus.PreparationFailed, data.BatchParameters.CurrentBatchPositionRecipeExecutionStatus);
                // X is still at the second position, -3e-6 to 12 places, which shows the stage did
                // not move.
                Assert.Equal(-3e-6, stage.Position.X, 12);
            }
        }

        // The health monitor is a program of its own.
        private class HealthMonitor : IHealthMonitorTomographyEvents
        {
            public void RaiseDefocusChanged(double defocus) { }
            public void RaiseStageTilted(double angleInDegrees) { }
            public void RaiseTotalImageShiftChanged(SizeD totalImageShift) { }
            public void RaiseTiltSeriesNumberOfPositionsChanged(int numberOfPositions) { }
        }
    }
}
