/*
 * Tests for the grid atlas service, driven over gRPC. Each test instance starts its own host on a
 * free loopback port, with its own temporary folder, and talks to it through the client proxies.
 * Dispose shuts the channel, stops the host and deletes the folder. The cassette tests also move
 * cartridges directly on the offline instrument from OmpFactory. The logging test runs its own
 * in-process server with a stub cassette service instead of the host.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.ClientProxy;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Applications.SciencesAppsShared.Types.Enums;
using Grpc.Core;
using Rendario.Applications.Common.Omp.Interface;
using Xunit;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceGrpc.Tests
{
    /// <summary>
    /// The grid atlas service started as its program starts it (offline, on loopback), reached
    /// through the client proxies; its sessions go to a temporary folder.
    /// </summary>
    public sealed class GridAtlasServiceTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each test instance gets a folder
        /// of its own, which Dispose deletes.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "GridAtlasServiceTests_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Start replaces both the host and the channel, so a restart in the middle of a test
        /// leaves them pointing at the new host.
        /// </summary>
        private GridAtlasServiceHost _host;
        private Channel _channel;

        public GridAtlasServiceTests()
        {
            // This is set before Start and cleared again in Dispose, so the XDG data folder points
            // inside the temporary folder for the host's whole life.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(_folder, "userdata"));
            Start();
        }

        private void Start()
        {
            // An absolute client folder puts the default session storage in the temporary folder.
            _host = GridAtlasServiceHost.Start(new[] { "UseOffline", "ClientId=" + _folder, "IpAddress=127.0.0.1", "Port=0" });
            // Port=0 leaves the port choice to the system, so the channel must use the port the
            // host reports back.
            _channel = new Channel("127.0.0.1", _host.Port, ChannelCredentials.Insecure);
        }

        private void Stop()
        {
            // The channel is shut down, and waited on, before the host is disposed, so the
            // client's connection is closed before the server goes away.
            _channel.ShutdownAsync().Wait();
            _host.Dispose();
        }

        [Fact]
        public void A_screening_session_is_initialized_checked_by_its_last_session_id_and_reset()
        {
            var dataCheck = new ScreeningDataCheckClientProxy(new ScreeningDataCheckSvc.ScreeningDataCheckSvcClient(_channel));
            var setup = new ScreeningSessionSetupClientProxy(new ScreeningSetupSvc.ScreeningSetupSvcClient(_channel));
            // Initialization already succeeds before any session has been saved.
            Assert.True(dataCheck.InitializeScreeningSession().IsInitialized);
            var session = setup.CreateDefaultScreeningSession();
            Assert.True(setup.SaveScreeningSession(session));

            var initialized = dataCheck.InitializeScreeningSession();

            // The service reports the last session as storage folder, then session name, then
            // Atlas.dm, and returns it in ErrorDescription, as the assertion two lines below
            // checks.
            var lastSessionId = Path.Combine(session.StorageFolder, session.Name, "Atlas.dm");
            Assert.True(initialized.IsInitialized);
            Assert.Equal(lastSessionId, initialized.ErrorDescription);
            Assert.Equal(session.Name, setup.GetCurrentScreeningSession().Name);
            Assert.True(dataCheck.CanAccessSessionContent(lastSessionId));
            // A path under the temporary folder that no session was saved to is not accessible.
            Assert.False(dataCheck.CanAccessSessionContent(Path.Combine(_folder, "Unknown", "Atlas.dm")));
            Assert.True(dataCheck.ResetScreeningSession());
            Assert.Null(setup.GetCurrentScreeningSession());
        }

        [Fact]
        public void A_session_renamed_and_moved_is_the_new_one_after_a_restart_and_after_a_load_from_disk()
        {
            var folder2 = Path.Combine(_folder, "2");
            var setup = new ScreeningSessionSetupClientProxy(new ScreeningSetupSvc.ScreeningSetupSvcClient(_channel));
            Assert.True(new ScreeningDataCheckClientProxy(new ScreeningDataCheckSvc.ScreeningDataCheckSvcClient(_channel)).InitializeScreeningSession().IsInitialized);
            var session = setup.CreateDefaultScreeningSession();
            session.Name = "A";
            session.StorageFolder = Path.Combine(_folder, "1");
            // The same session object is saved twice, first as A in folder 1 and then as B in
            // folder 2. The checks after the restart show that the second save is the one that
            // persists.
            Assert.True(setup.SaveScreeningSession(session));
            session.Name = "B";
            session.StorageFolder = folder2;
            Assert.True(setup.SaveScreeningSession(session));

            // Restarting reuses the same temporary folder but gets a new port and channel, so the
            // setup proxy has to be rebuilt.
            Stop();
            Start();

            setup = new ScreeningSessionSetupClientProxy(new ScreeningSetupSvc.ScreeningSetupSvcClient(_channel));
            Assert.True(new ScreeningDataCheckClientProxy(new ScreeningDataCheckSvc.ScreeningDataCheckSvcClient(_channel)).InitializeScreeningSession().IsInitialized);
            var current = setup.GetCurrentScreeningSession();
            Assert.Equal("B", current.Name);
            Assert.Equal(folder2, current.StorageFolder);
            var loaded = setup.LoadScreeningSessionFromDisk(Path.Combine(folder2, "B", "Atlas.dm"));
            Assert.Equal("B", loaded.Name);
            Assert.Equal(folder2, loaded.StorageFolder);
        }

        [Fact]
        public void The_cassette_lists_the_offline_slots_and_follows_a_cartridge_loaded_on_the_stage()
        {
            using (var cassette = new AutoloaderCassetteClientProxy(new AutoloaderCassetteSvc.AutoloaderCassetteSvcClient(_channel)))
            {
                // The event pushes slot numbers into a blocking collection, so the test can wait
                // on them with a timeout.
                var onStage = new BlockingCollection<int>();
                cassette.SlotCartridgeOnStageUpdated += (s, slot) => onStage.Add(slot);
                var slots = cassette.GetAutoloaderCassetteSlots();
                Assert.True(cassette.GetIsFullyAutomatedLoader());
                Assert.Equal(12, slots.Count);
                Assert.Equal(AutoloaderSlotState.Empty, slots[1]);
                Assert.Equal(AutoloaderSlotState.Occupied, slots[3]);
                Assert.Equal(1, cassette.GetSlotCartridgeOnStage());

                // These transfers run on the offline instrument directly, not through the service.
                // The first moves the stage's cartridge, then Slots[2] loads its cartridge, which
                // the service reports as slot 3.
                var loader = OmpFactory.Instrument.SampleLoader;
                loader.StageSlot.StartTransfer();
                loader.StageSlot.TransferTask.Wait();
                loader.Cassettes[0].Slots[2].StartTransfer();
                loader.Cassettes[0].Slots[2].TransferTask.Wait();

                Assert.Equal(3, cassette.GetSlotCartridgeOnStage());
                Assert.Equal(AutoloaderSlotState.Empty, cassette.GetAutoloaderCassetteSlots()[3]);
                int slot;
                // Updates are drained until slot 3 arrives, skipping earlier ones and waiting up
                // to 5 seconds for each. If a wait times out, TryTake leaves slot at 0 and the
                // assertion fails.
                while (onStage.TryTake(out slot, TimeSpan.FromSeconds(5)) && slot != 3)
                {
                }
                Assert.Equal(3, slot);
            }
        }

        // A cassette service that names a slot state which the client's states lack, once the client
        // listens, and serves no cartridge on stage updates.
        private sealed class UnknownSlotStateService : AutoloaderCassetteSvc.AutoloaderCassetteSvcBase
        {
            /// <summary>
            /// The stream awaits this before writing, so its message goes out only after the test
            /// has attached a handler.
            /// </summary>
            public readonly TaskCompletionSource<bool> Listening = new TaskCompletionSource<bool>();

            public override async Task SubscribeCassetteUpdate(CassetteSubscriber request, IServerStreamWriter<CassetteUpdatedMessage> responseStream, ServerCallContext context)
            {
                await Listening.Task;
                var message = new CassetteUpdatedMessage { SampleLoaderType = SampleLoaderType.Autoloader };
                message.AutoloaderSlots.Add(1, "Reserved");
                // The method returns after one message, which ends the stream. The cartridge on
                // stage call is not overridden, so the generated base answers it with an
                // Unimplemented status, and that stream fails as well.
                await responseStream.WriteAsync(message);
            }
        }

        private sealed class LineListener : TraceListener
        {
            public readonly BlockingCollection<string> Lines = new BlockingCollection<string>();
            public override void Write(string message) { }
            /// <summary>
            /// Only whole lines are collected; Write calls are dropped.
            /// </summary>
            public override void WriteLine(string message) => Lines.Add(message);
        }

        [Fact]
        public void The_cassette_proxy_logs_the_update_streams_that_fail()
        {
            var service = new UnknownSlotStateService();
            // This server is separate from the host. Port 0 is resolved through BoundPort.
            var server = new Server { Services = { AutoloaderCassetteSvc.BindService(service) }, Ports = { new ServerPort("127.0.0.1", 0, ServerCredentials.Insecure) } };
            server.Start();
            var channel = new Channel("127.0.0.1", server.Ports.Single().BoundPort, ChannelCredentials.Insecure);
            var listener = new LineListener();
            // Trace listeners are process-wide, so this one is removed in the finally block, even
            // if an assertion fails.
            Trace.Listeners.Add(listener);
            try
            {
                using (var cassette = new AutoloaderCassetteClientProxy(new AutoloaderCassetteSvc.AutoloaderCassetteSvcClient(channel)))
                {
                    cassette.AutoloaderCassetteSlotsUpdated += (s, slots) => { };
                    service.Listening.SetResult(true);
                    var errors = new List<string>();
                    string line;
                    // Logged lines are read, waiting up to 10 seconds for each, until two lines
                    // marked as errors have been seen or no more lines arrive.
                    while (errors.Count < 2 && listener.Lines.TryTake(out line, TimeSpan.FromSeconds(10)))
                    {
                        if (line.Contains("| Error |"))
                        {
                            errors.Add(line);
                        }
                    }
                    Assert.Contains(errors, l => l.Contains("Cassette updates stopped"));
                    Assert.Contains(errors, l => l.Contains("Cartridge on stage updates stopped"));
                }
            }
            finally
            {
                Trace.Listeners.Remove(listener);
                channel.ShutdownAsync().Wait();
                server.ShutdownAsync().Wait();
            }
        }

        [Fact]
        public void A_cartridge_is_not_loaded_onto_a_stage_that_holds_one()
        {
            var loader = OmpFactory.Instrument.SampleLoader;

            // The transfer does not succeed because the stage already holds a cartridge.
            Assert.False(loader.Cassettes[0].Slots[2].StartTransfer().Succeeded);
        }

        [Fact]
        public void The_selected_test_sample_reaches_the_service()
        {
            var proxy = new SampleTestImageServiceProxy(new SampleTestImageServiceSvc.SampleTestImageServiceSvcClient(_channel));

            proxy.SetCurrentSample(new GeneratedSampleDto { SlotId = 3, SampleType = GeneratedSampleType.Grid, SampleRotation = 0.02, SampleShiftX = 1e-6 });

            // The sample is read back from the host object itself, so the values must cross gRPC
            // unchanged. The doubles are compared exactly.
            var sample = _host.SampleTestImageService.CurrentSample;
            Assert.Equal(3, sample.SlotId);
            Assert.Equal(GeneratedSampleType.Grid, sample.SampleType);
            Assert.Equal(0.02, sample.SampleRotation);
            Assert.Equal(1e-6, sample.SampleShiftX);
        }

        public void Dispose()
        {
            Stop();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
            // The folder may never have been created, so it is deleted only if it exists.
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }
    }
}
