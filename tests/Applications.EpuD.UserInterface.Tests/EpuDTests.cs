/*
 * Drives the EpuD session setup and batch setup screens through their view models and commands,
 * with no window shown. An inline synchronization context runs posted work at once, so each assert
 * sees the result of the command before it. The tests check three things. The session setup stores
 * the chosen folder and batch flag into the data service's current session. The batch position
 * name is refused when its folder already exists or the name is not a valid file name. A position
 * is added at the stage position only after a batch session has been saved.
 */
using System;
using System.IO;
using System.Threading;
using Applications.EpuD.Datamodel;
using Applications.EpuD.GeneralTem.UserInterface.Models;
using Applications.EpuD.GeneralTem.UserInterface.Utilities;
using Applications.EpuD.UserInterface.Models;
using Applications.EpuD.UserInterface.Utilities;
using Applications.EpuD.UserInterface.ViewModels;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Applications.SciencesAppsShared.InfrastructureWpf.Interactivity;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.Services;
using Applications.SciencesAppsShared.Visualizer.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.Visualizer.UserInterfaceWpf.ViewModels;
using Moq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.EpuD.UserInterface.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test and disposes it afterwards, so each test gets its
    /// own random folder under the temp path, removed when it ends.
    /// </summary>
    public sealed class EpuDTests : IDisposable
    {
        /// <summary>The user-interface thread's context that the shell registers; here work runs where it is posted.</summary>
        private sealed class InlineContext : SynchronizationContext
        {
            /// <summary>
            /// Running the callback on the calling thread makes updates posted to the
            /// user-interface context finish before the command returns.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => d(state);

            public override void Send(SendOrPostCallback d, object state) => d(state);
        }

        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public void Dispose()
        {
            // The check is needed because a test that never creates the folder would otherwise
            // make Directory.Delete throw.
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }

        [Fact]
        public void SessionSetup_StoresTheSessionOfTheInput_AndKeepsItsFolderUnlessTheChoiceIsConfirmed()
        {
            var dataService = new EpuDDataService();
            var session = new SessionSetupTaskViewModel(new InlineContext(),
                new SessionSetupTask(dataService, new EmailService(), new StatusUpdateService()), new InstrumentLockService());
            var chosenFolder = Path.Combine(_folder, "Session1");
            var confirmFolder = true;
            // Answers the folder-browse request in place of the dialog; confirmFolder decides
            // whether the choice is confirmed.
            session.FolderLocationInteractionRequest.Raised += (_, e) =>
            {
                var folder = (FolderBrowseConfirmation)e.Context;
                // An unconfirmed answer still sets a different path, so the later assert shows
                // that an unconfirmed path is not taken.
                folder.SelectedPath = confirmFolder ? chosenFolder : Path.Combine(_folder, "Other");
                folder.Confirmed = confirmFolder;
            };

            // The order matters: the folder is chosen first and the batch flag is set on the
            // session data, then the store command writes both into the data service's current
            // session and the folder is expected to exist on disk.
            session.ShowStorageFolderDialogCommand.Execute(null);
            session.Task.SessionData.IsBatchAcquisitionSession = true;
            session.StoreSessionCommand.Execute(null);

            Assert.Equal(chosenFolder, dataService.CurrentSession.OutputFolder);
            Assert.True(dataService.CurrentSession.BatchAcquisition);
            Assert.True(Directory.Exists(chosenFolder));

            // A cancelled folder choice keeps the folder. (The new-session confirmation is a WPF
            // message box, whose types do not load here.)
            confirmFolder = false;
            session.ShowStorageFolderDialogCommand.Execute(null);
            // The path stays Session1 although the handler set Other, because the choice was not
            // confirmed.
            Assert.Equal(chosenFolder, session.Task.SessionData.OutputFolder);
        }

        [Fact]
        public void BatchPositionName_IsRefused_WhenTheSessionHoldsItAlready_OrItIsNoFileName()
        {
            // A folder named Position1 in the session's output folder makes that name count as
            // already used.
            Directory.CreateDirectory(Path.Combine(_folder, "Position1"));
            var dataService = new EpuDDataService { CurrentSession = new EpuDSession { OutputFolder = _folder, BatchAcquisition = true } };
            var input = new BatchSetupInputViewModel(new InlineContext(), new AcquisitionNameValidator(dataService), new InstrumentLockService());

            input.Name = "Position2";
            Assert.Equal("Position2", input.Name);
            Assert.False(input.HasErrors);

            input.Name = "Position1";
            // A refused name leaves the last valid value, Position2, in place and records one
            // error for Name.
            Assert.Equal("Position2", input.Name);
            Assert.Contains("has already been used", (string)Assert.Single(input.GetErrors(nameof(input.Name))));

            // The slash makes the name an invalid file name.
            input.Name = "Position/3";
            Assert.Equal("Position2", input.Name);
            Assert.Contains("is invalid", (string)Assert.Single(input.GetErrors(nameof(input.Name))));
        }

        [Fact]
        public void BatchSetup_AddsThePositionOfTheInputAtTheStagePosition_OnlyInABatchSession()
        {
            // CreateInstrument is called before the stage is moved, which the task execution
            // service uses.
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                provider.CreateInstrument();
                var lockService = new InstrumentLockService();
                var stage = new TaskExecutionService(provider);
                var dataService = new EpuDDataService();
                var session = new SessionSetupTask(dataService, new EmailService(), new StatusUpdateService());
                var input = new BatchSetupInputViewModel(new InlineContext(), new AcquisitionNameValidator(dataService), lockService);
                // The screening, the rings, the ruler and the image display are handed in by the screen's host, in no part.
                var batch = new BatchSetupViewModel(new InlineContext(), session, new BatchSetupTask(stage, lockService),
                    lockService, Mock.Of<IDiffractionScreeningTask>(), new StatusUpdateService(), new LogService(), new ImageExporter(), input,
                    new MicroscopeImageCache(new DirectoryHelper(), new MicroscopeImageReaderFactory(), null, null),
                    new ImageDataModelFactory(), new ResolutionRingsDataModel(),
                    Mock.Of<IDiffractionRingGenerator>(), Mock.Of<IRulerDefaultValueCalculator>(), new MoviePlayerViewModel(), new VideoExportDialogFactory());

                // Positions are refused outside a batch session.
                input.Name = "Position1";
                batch.AddPositionCommand.Execute(null);
                // Nothing has been saved yet, so the data service holds no batch session and the
                // position is refused.
                Assert.Empty(batch.AcquisitionJobs);

                // The session setup screen stores a batch session.
                session.Enter();
                session.SessionData.OutputFolder = _folder;
                session.SessionData.IsBatchAcquisitionSession = true;
                session.SaveSession();
                // The stage moves on X and Y only, to X 1e-5 and Y 2e-5; the added job is expected
                // to carry that position.
                stage.MoveStage(new StagePosition(1e-5, 2e-5, 0, 0, 0), StageAxisMask.X | StageAxisMask.Y, 0, StageMovementOptions.XYAxis);
                batch.AddPositionCommand.Execute(null);

                var job = Assert.Single(batch.AcquisitionJobs);
                Assert.Equal("Position1", job.Name);
                // Y is compared to 9 decimal places, so 2e-5 passes despite rounding in the stage
                // position.
                Assert.Equal(2e-5, job.StagePosition.Y, 9);
                // A successful add clears the name input for the next position.
                Assert.Equal(string.Empty, input.Name);
            }
        }
    }
}
