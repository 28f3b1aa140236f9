/*
 * Runs the session setup view model against a real service host and checks what reaches the
 * service. Each xUnit test gets its own instance, so the constructor builds a new folder, host and
 * gRPC channel per test. Dispose shuts the channel down before disposing the host, then deletes
 * the folder. Each test first initializes the screening session through the data check client. It
 * then wraps the setup client in the remote service that the view model uses, and keeps a
 * reference to that same service to read back what each apply stored.
 */
using System;
using System.IO;
using Applications.SciencesAppsShared.GridAtlas.ServiceGrpc;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.ClientProxy;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.Services.SessionSetup;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.SessionSetup;
using Grpc.Core;
using Rendario.Applications.Common.Services;
using Xunit;

namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.Tests
{
    /// <summary>
    /// The session setup screen's view model over the grid atlas service, started as its program
    /// starts it (offline, on loopback), with its sessions in a temporary folder.
    /// </summary>
    public sealed class SessionSetupTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance gives every test its own folder, so sessions written by one test
        /// are never seen by another.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "SessionSetupTests_" + Guid.NewGuid().ToString("N"));
        private readonly GridAtlasServiceHost _host;
        private readonly Channel _channel;

        public SessionSetupTests()
        {
            // Set before the host starts, so user data resolved through XDG_DATA_HOME is created
            // inside _folder, where Dispose removes it.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(_folder, "userdata"));
            // Port=0 lets the operating system pick a free port. The channel below reads the
            // chosen port back from _host.Port, so the host has to be started first. The unique
            // folder path also serves as the client id.
            _host = GridAtlasServiceHost.Start(new[] { "UseOffline", "ClientId=" + _folder, "IpAddress=127.0.0.1", "Port=0" });
            // The channel is insecure because it only reaches the host on loopback.
            _channel = new Channel("127.0.0.1", _host.Port, ChannelCredentials.Insecure);
        }

        [Fact]
        public void A_new_default_session_is_applied_at_the_service_and_a_changed_description_and_image_format_are_applied_again()
        {
            // The start-up check initializes the service's screening session first, as the program does.
            Assert.True(new ScreeningDataCheckClientProxy(new ScreeningDataCheckSvc.ScreeningDataCheckSvcClient(_channel)).InitializeScreeningSession().IsInitialized);
            // The view model talks to the service only through this wrapper. The test reads the
            // service's state through the same object, so both sides see one session.
            var service = new ScreeningSessionSetupServiceRemote(new ScreeningSessionSetupClientProxy(new ScreeningSetupSvc.ScreeningSetupSvcClient(_channel)));
            // The first argument is null. The status, lock and factory services are fresh objects
            // created only for this view model.
            var viewModel = new SessionSetupTaskViewModel(null, service, new StatusUpdateService(), new ScreeningSessionViewModelFactory(), new InstrumentLockService());
            bool? ready = null;
            // ready stays null until DependencyUpdated fires. After that it holds the last value
            // reported, which the assertions treat as whether setup is complete.
            viewModel.DependencyUpdated += (s, e) => ready = e.Data;

            // Loading the task gives the view model a new session that has not been applied yet.
            // So it reports not ready, and Apply is enabled.
            viewModel.TaskLoadedCommand.Execute(null);

            Assert.Equal(ScreeningSessionStatus.New, viewModel.CurrentSession.SessionStatus);
            Assert.False(ready);
            Assert.True(viewModel.ApplyCommand.CanExecute(null));

            // The first apply sends the new session to the service. Afterwards the status is Edit,
            // the names match, and Apply stays disabled until a property changes.
            viewModel.ApplyCommand.Execute(null);

            Assert.True(ready);
            Assert.Equal(ScreeningSessionStatus.Edit, viewModel.CurrentSession.SessionStatus);
            Assert.Equal(viewModel.CurrentSession.Name, service.GetCurrentScreeningSession().Name);
            Assert.False(viewModel.ApplyCommand.CanExecute(null));
            // Editing the description alone re-enables Apply. This shows the view model keeps
            // tracking edits after an apply.
            viewModel.CurrentSession.Description = "changed";
            Assert.True(viewModel.ApplyCommand.CanExecute(null));

            // The second apply carries both changes. Reading back through the service shows that
            // the description and the image format both arrived.
            viewModel.CurrentSession.ImageFileFormat = "Tiff";
            viewModel.ApplyCommand.Execute(null);

            Assert.True(ready);
            var read = service.GetCurrentScreeningSession();
            Assert.Equal("changed", read.Description);
            Assert.Equal("Tiff", read.ImageFileFormat);
        }

        [Fact]
        public void A_folder_applied_as_the_default_is_the_folder_of_the_next_new_session()
        {
            Assert.True(new ScreeningDataCheckClientProxy(new ScreeningDataCheckSvc.ScreeningDataCheckSvcClient(_channel)).InitializeScreeningSession().IsInitialized);
            var service = new ScreeningSessionSetupServiceRemote(new ScreeningSessionSetupClientProxy(new ScreeningSetupSvc.ScreeningSetupSvcClient(_channel)));
            var viewModel = new SessionSetupTaskViewModel(null, service, new StatusUpdateService(), new ScreeningSessionViewModelFactory(), new InstrumentLockService());
            viewModel.TaskLoadedCommand.Execute(null);
            // The default folder lies inside _folder, so anything the service creates there is
            // removed by Dispose.
            var folder = Path.Combine(_folder, "Default");
            viewModel.CurrentSession.StorageFolder = folder;
            // With IsDefaultFolder set, applying also stores the folder as the default. The next
            // default session the service creates then starts in it.
            viewModel.IsDefaultFolder = true;

            viewModel.ApplyCommand.Execute(null);

            Assert.Equal(folder, service.CreateDefaultScreeningSession().StorageFolder);
        }

        public void Dispose()
        {
            _channel.ShutdownAsync().Wait();
            _host.Dispose();
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }
    }
}
