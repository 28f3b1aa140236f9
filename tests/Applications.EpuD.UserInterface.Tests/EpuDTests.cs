using System;
using System.IO;
using System.Threading;
using Applications.EpuD.Datamodel;
using Applications.EpuD.UserInterface.Models;
using Applications.EpuD.UserInterface.Utilities;
using Applications.EpuD.UserInterface.ViewModels;
using Applications.SciencesAppsShared.InfrastructureWpf.Interactivity;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.Services;
using Xunit;

namespace Applications.EpuD.UserInterface.Tests
{
    public sealed class EpuDTests : IDisposable
    {
        /// <summary>The user-interface thread's context that the shell registers; here work runs where it is posted.</summary>
        private sealed class InlineContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => d(state);

            public override void Send(SendOrPostCallback d, object state) => d(state);
        }

        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public void Dispose()
        {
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
            session.FolderLocationInteractionRequest.Raised += (_, e) =>
            {
                var folder = (FolderBrowseConfirmation)e.Context;
                folder.SelectedPath = confirmFolder ? chosenFolder : Path.Combine(_folder, "Other");
                folder.Confirmed = confirmFolder;
            };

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
            Assert.Equal(chosenFolder, session.Task.SessionData.OutputFolder);
        }

        [Fact]
        public void BatchPositionName_IsRefused_WhenTheSessionHoldsItAlready_OrItIsNoFileName()
        {
            Directory.CreateDirectory(Path.Combine(_folder, "Position1"));
            var dataService = new EpuDDataService { CurrentSession = new EpuDSession { OutputFolder = _folder, BatchAcquisition = true } };
            var input = new BatchSetupInputViewModel(new InlineContext(), new AcquisitionNameValidator(dataService), new InstrumentLockService());

            input.Name = "Position2";
            Assert.Equal("Position2", input.Name);
            Assert.False(input.HasErrors);

            input.Name = "Position1";
            Assert.Equal("Position2", input.Name);
            Assert.Contains("has already been used", (string)Assert.Single(input.GetErrors(nameof(input.Name))));

            input.Name = "Position/3";
            Assert.Equal("Position2", input.Name);
            Assert.Contains("is invalid", (string)Assert.Single(input.GetErrors(nameof(input.Name))));
        }
    }
}
