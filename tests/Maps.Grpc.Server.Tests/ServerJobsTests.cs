/*
 * End-to-end tests against the one server process shared through ServerFixture, so state left by
 * one test stays visible to the next, and each test uses its own channel names. Clients are built
 * per test from the fixture's api point, each with the ClientId it speaks for. MapsGrpcClient and
 * TomographyGrpcClient each wrap a SystemGrpcClient. The last test points the clients at a port
 * nothing listens on, to pin down what each call returns on failure instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using Maps.Grpc.Clients;
using Maps.Grpc.Common;
using Xunit;

namespace Maps.Grpc.Server.Tests
{
    [Collection("server")]
    public class ServerJobsTests
    {
        private readonly ServerFixture server;

        public ServerJobsTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public async Task ServerListensOnLocalhost5620AndAnswersRootAndGrpcWebOverHttp11()
        {
            Assert.Equal("localhost", server.ApiPoint.ServerAddress);
            Assert.Equal(5620, server.ApiPoint.ServerPort);

            using var http = new HttpClient();
            var response = await http.GetAsync(server.RootUrl);
            // The root answer must come over HTTP/1.1, with the server's plain-text reply to
            // non-gRPC callers.
            Assert.Equal(new Version(1, 1), response.Version);
            Assert.Equal("Communication with gRPC endpoints must be made through a gRPC client.", await response.Content.ReadAsStringAsync());

            var state = new SystemGrpcClient(server.ApiPoint, ClientId.GrpcTestClient).GetServerState();
            Assert.NotNull(state);
            Assert.False(string.IsNullOrEmpty(state.ServerVersion));
            // The range is built from UtcNow, so it assumes the server reports TimeStarted in UTC;
            // five minutes leaves room for a slow start.
            Assert.InRange(state.TimeStarted, DateTime.UtcNow.AddMinutes(-5), DateTime.UtcNow);
        }

        [Fact]
        public void ClientsOpenChannelsExchangeStoredItemsAndReceiveNotifications()
        {
            const string channel = "areas channel";
            var mapsSystem = new SystemGrpcClient(server.ApiPoint, ClientId.Maps);
            var maps = new MapsGrpcClient(server.ApiPoint, mapsSystem);
            var listener = new SystemGrpcClient(server.ApiPoint, ClientId.Autotem);
            var monitor = new SystemGrpcClient(server.ApiPoint, ClientId.Monitor);

            // The listener joins before anything is sent, so the channel already has a listener
            // when Maps announces.
            Assert.True(listener.AddListener(channel).Success);
            var area = new AreaOfInterest { Name = "area 1", Width = 2.5, StagePositionZ = 0.25, Guid = "g1" };
            // Sending makes Maps the announcer; the details below expect one announcer, one
            // listener, data type "AreaOfInterest" and the channel selected.
            Assert.True(maps.SendAreasOfInterest(channel, new List<AreaOfInterest> { area }).Success);

            var details = mapsSystem.GetChannels().Single(x => x.ChannelId == channel);
            Assert.Equal(new[] { ClientId.Maps }, details.Announcers);
            Assert.Equal(new[] { ClientId.Autotem }, details.Listeners);
            Assert.Equal(ChannelState.ChannelInProgress, details.State);
            Assert.Equal("AreaOfInterest", details.DataType);
            Assert.True(details.IsSelected);
            Assert.Contains(monitor.GetClients(), x => x.ClientId == ClientId.Autotem);

            // The server keeps the items under the channel's key and hands them back serialized.
            var raw = listener.GetRawChannelData(channel);
            // The items come back as XML with values as typed, e.g. Width 2.5 as
            // "<Width>2.5</Width>".
            Assert.Contains("<Name>area 1</Name>", raw);
            Assert.Contains("<Width>2.5</Width>", raw);

            // Include Maps and exclude nobody; a max of 0 still yields notifications here, so 0
            // does not mean an empty result.
            var fromMaps = monitor.GetNotifications(new List<ClientId> { ClientId.Maps }, new List<ClientId>(), 0);
            Assert.Contains(fromMaps, x => x.Message == "SendAreasOfInterest");
            Assert.All(fromMaps, x => Assert.Equal(ClientId.Maps, x.OriginatorId));
            // Autotem's notifications hold none that Autotem itself originated.
            Assert.DoesNotContain(listener.GetNotifications(50), x => x.OriginatorId == ClientId.Autotem);

            // Once both clients leave, the channel and its items are gone.
            Assert.True(maps.Disconnect().Success);
            Assert.True(listener.DisconnectClient().Success);
            Assert.DoesNotContain(monitor.GetChannels(), x => x.ChannelId == channel);
            // A removed channel reads as an empty string, not null.
            Assert.Equal("", monitor.GetRawChannelData(channel));
        }

        [Fact]
        public void BatchPositionsAndTheirStatusGoFromTomographyThroughTheServerToMaps()
        {
            const string session = "tomography session";
            var tomography = new TomographyGrpcClient(server.ApiPoint, new SystemGrpcClient(server.ApiPoint, ClientId.Tomography));
            var mapsSystem = new SystemGrpcClient(server.ApiPoint, ClientId.Maps);
            var maps = new MapsGrpcClient(server.ApiPoint, mapsSystem);
            var position = new BatchPosition
            {
                Name = "position 1",
                StagePositionX = 1e-5,
                BatchPositionStatus = BatchPositionStatus.Refined,
                OperatingMode = OperatingMode.Stem,
                ExposureTemplateAreaParameters = new TemplateAreaParameters { PositionX = 3, TemplateAreaType = TemplateAreaType.Exposure }
            };

            Assert.True(tomography.SendBatchPositions(session, new List<BatchPosition> { position }).Success);

            // Sending selected the session channel for BatchPosition data, so Maps reads from that
            // channel.
            var (channelId, instanceId, positions) = maps.GetBatchPositionsFromSelectedChannel();
            Assert.Equal(session, channelId);
            // instanceId is a GUID string naming this version of the channel's data; it is not
            // Guid.Empty once data exists.
            Assert.NotEqual(Guid.Empty, Guid.Parse(instanceId));
            Assert.Equal(position, Assert.Single(positions));

            // A new status is a new send; readers see a new instance of the data.
            position.BatchPositionStatus = BatchPositionStatus.Acquired;
            Assert.True(tomography.SendBatchPositions(session, new List<BatchPosition> { position }).Success);
            var all = maps.GetBatchPositionsFromAllChannels();
            // The resend yields a new instance id, so a reader can detect the change by comparing
            // ids.
            Assert.NotEqual(instanceId, all[session].instanceId);
            Assert.Equal(BatchPositionStatus.Acquired, Assert.Single(all[session].batchPositions).BatchPositionStatus);
            // Maps is listed as a listener although it never called AddListener; only its reads
            // touched the channel.
            Assert.Contains(ClientId.Maps, mapsSystem.GetChannels().Single(x => x.ChannelId == session).Listeners);

            Assert.True(tomography.Disconnect().Success);
            Assert.True(maps.Disconnect().Success);
        }

        [Fact]
        public void UnknownChannelsAnswerWithNoData()
        {
            var maps = new MapsGrpcClient(server.ApiPoint, new SystemGrpcClient(server.ApiPoint, ClientId.Maps));

            var (instanceId, positions) = maps.GetBatchPositions("no such channel");

            // An unknown channel answers with Guid.Empty and an empty list, unlike the (null,
            // null) returned when the server cannot be reached.
            Assert.Equal(Guid.Empty.ToString(), instanceId);
            Assert.Empty(positions);
            Assert.Equal("", new SystemGrpcClient(server.ApiPoint, ClientId.Maps).GetRawChannelData("no such channel"));
        }

        [Fact]
        public void CallsWithNoServerFailTheWayTheClientsSay()
        {
            // Binding port 0 lets the OS pick a free port, and stopping at once leaves nothing
            // listening there.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var freePort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var nowhere = new ServerApiPoint("localhost", freePort, false);
            var system = new SystemGrpcClient(nowhere, ClientId.Maps);
            var maps = new MapsGrpcClient(nowhere, system);

            var added = system.AddAnnouncer("c");
            // Failures come back as result objects: Failure is set, Message is the client's text
            // and OrigMessage keeps the underlying error.
            Assert.True(added.Failure);
            Assert.Equal("Failed to add Maps announcer to channel c.", added.Message);
            Assert.NotNull(added.OrigMessage);
            Assert.Null(system.GetChannels());
            Assert.Null(system.GetServerState());
            Assert.Equal("Failed to stop server.", system.StopServer().Message);
            // Queries give null, (null, null) or an empty collection rather than throwing.
            Assert.Equal((null, null), maps.GetBatchPositions("c"));
            Assert.Empty(maps.GetBatchPositionsFromAllChannels());
            // SendLamellaSites reports failure at its channel-restore step.
            Assert.Equal("Failed to restore channel.", maps.SendLamellaSites("c", new List<LamellaSite>()).Message);
            var tomography = new TomographyGrpcClient(nowhere, new SystemGrpcClient(nowhere, ClientId.Tomography));
            // SendBatchPositions reports failure while adding the Tomography announcer.
            Assert.Equal("Failed to add Tomography announcer to channel c.", tomography.SendBatchPositions("c", new List<BatchPosition>()).Message);
        }
    }
}
