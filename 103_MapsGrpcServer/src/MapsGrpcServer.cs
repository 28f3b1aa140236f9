/*
 * Serves a channel-based data exchange over gRPC: clients register as announcers or listeners on
 * named channels, push map data, and query channels, clients and notifications held in a shared
 * storage service. Each handler first reports the call through the notification service, which
 * writes a console line and stores a notification item in that same storage. The handler then
 * delegates to storage and wraps the result in an already-completed task. Process-wide static
 * state supplies the version string and start time returned to clients. Constructing
 * GrpcDataExchangeService registers the server itself as an announcer on the server channel.
 */
using Maps.Grpc.Server.Services;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Maps.Grpc.Server
{
    /// <summary>
    /// Both values are set by the type's static initializer; Program forces that initializer at
    /// startup so TimeStarted marks server launch rather than the first status request.
    /// </summary>
    public static class CurrentServerState
    {
        /// <summary>
        /// Taken from the version resource of the running assembly's file on disk; FileVersion is
        /// null when the file carries no such resource.
        /// </summary>
        public static string ServerVersion { get; set; } = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;

        /// <summary>
        /// Local time; GetServerState converts it to UTC before building the protobuf Timestamp,
        /// which only accepts UTC DateTime values.
        /// </summary>
        public static DateTime TimeStarted { get; set; } = DateTime.Now;
    }
}

namespace Maps.Grpc.Server.Services
{
    /// <summary>
    /// Both methods log to the console and store a notification item; direction shows only in the
    /// console format string, so stored incoming and outgoing items look alike.
    /// </summary>
    public class ApiNotificationService : INotificationService
    {
        public IStorageService storageService;

        public ApiNotificationService(IStorageService storageService)
        {
            this.storageService = storageService;
        }

        public void NotifyIncoming(Common.ClientId clientId, string channelId, string message)
        {
            // The resource format receives message, client and channel as placeholders 0, 1 and 2,
            // in that order.
            Console.WriteLine(String.Format(Properties.Resources.IncomingRequestMessage, message, clientId, channelId));
            this.storageService.AddNotificationItem(new Models.NotificationItem { ClientId = clientId, ChannelName = channelId, Message = message });
        }
        public void NotifyOutgoing(Common.ClientId clientId, string channelId, string message)
        {
            Console.WriteLine(String.Format(Properties.Resources.OutgoingRequestMessage, message, clientId, channelId));
            this.storageService.AddNotificationItem(new Models.NotificationItem { ClientId = clientId, ChannelName = channelId, Message = message });
        }
    }
}

namespace Maps.Grpc.Server.Services
{
    /// <summary>
    /// Handles channel membership, server queries and shutdown; every handler logs the call before
    /// touching storage or the host.
    /// </summary>
    public class GrpcDataExchangeService : Common.GrpcDataExchange.GrpcDataExchangeBase
    {
        private readonly Microsoft.Extensions.Hosting.IHostApplicationLifetime hostApplicationLifetime;

        private readonly INotificationService notificationService;

        private readonly IStorageService storageService;

        public GrpcDataExchangeService(Microsoft.Extensions.Hosting.IHostApplicationLifetime hostApplicationLifetime, INotificationService notificationService, IStorageService storageService)
        {
            this.hostApplicationLifetime = hostApplicationLifetime;
            this.notificationService = notificationService;
            this.storageService = storageService;

            // Puts the server on the server channel as an announcer before any client call
            // arrives; the server-level handlers below log against this same channel name.
            this.storageService.AddChannelClient(Properties.Resources.ServerChannelName, Common.ClientId.Server, Common.ClientType.Announcer);
        }

        public override Task<Common.Nothing> AddAnnouncer(Common.ChannelRequest request, global::Grpc.Core.ServerCallContext context)
        {
            this.notificationService.NotifyIncoming(request.ClientId, request.ChannelId, nameof(AddAnnouncer));
            // Storage receives channel, client and role together, so the same call shape serves
            // both AddAnnouncer and AddListener.
            this.storageService.AddChannelClient(request.ChannelId, request.ClientId, Common.ClientType.Announcer);
            return Task.FromResult(new Common.Nothing());
        }

        public override Task<Common.Nothing> AddListener(Common.ChannelRequest request, global::Grpc.Core.ServerCallContext context)
        {
            this.notificationService.NotifyIncoming(request.ClientId, request.ChannelId, nameof(AddListener));
            this.storageService.AddChannelClient(request.ChannelId, request.ClientId, Common.ClientType.Listener);
            return Task.FromResult(new Common.Nothing());
        }

        public override Task<Common.Nothing> RemoveAnnouncer(Common.ChannelRequest request, global::Grpc.Core.ServerCallContext context)
        {
            this.notificationService.NotifyIncoming(request.ClientId, request.ChannelId, nameof(RemoveAnnouncer));
            // Removes only the named role; unlike DisconnectClient, no channel cleanup follows, so
            // a channel left without members stays in storage.
            this.storageService.RemoveChannelClient(request.ChannelId, request.ClientId, Common.ClientType.Announcer);
            return Task.FromResult(new Common.Nothing());
        }

        public override Task<Common.Nothing> RemoveListener(Common.ChannelRequest request, global::Grpc.Core.ServerCallContext context)
        {
            this.notificationService.NotifyIncoming(request.ClientId, request.ChannelId, nameof(RemoveListener));
            this.storageService.RemoveChannelClient(request.ChannelId, request.ClientId, Common.ClientType.Listener);
            return Task.FromResult(new Common.Nothing());
        }

        public override Task<Common.ClientsResponse> GetClients(Common.ClientDetails request, global::Grpc.Core.ServerCallContext context)
        {
            // The request carries no channel, so server-level queries are logged against the
            // server channel name.
            this.notificationService.NotifyIncoming(request.ClientId, Properties.Resources.ServerChannelName, nameof(GetClients));
            var clients = this.storageService.GetClients();
            // Generated repeated fields have no setter; the collection initializer calls Add with
            // the whole storage result.
            return Task.FromResult(new Common.ClientsResponse { Clients = { clients } });
        }

        public override Task<Common.ChannelsResponse> GetChannels(Common.ClientDetails request, global::Grpc.Core.ServerCallContext context)
        {
            this.notificationService.NotifyIncoming(request.ClientId, Properties.Resources.ServerChannelName, nameof(GetChannels));
            var allChannels = this.storageService.GetChannels();
            return Task.FromResult(new Common.ChannelsResponse { Channels = { allChannels } });
        }

        public override Task<Common.NotificationsResponse> GetNotifications(Common.NotificationsRequest request, global::Grpc.Core.ServerCallContext context)
        {
            this.notificationService.NotifyIncoming(request.ClientId, Properties.Resources.ServerChannelName, nameof(GetNotifications));
            // ToList copies the repeated fields into lists; filtering by included and ignored
            // clients and the cap on count are left to storage.
            var notifications = storageService.GetNotifications(request.Clients.ToList(), request.IgnoredClients.ToList(), request.MaxNotifications);
            return Task.FromResult(new Common.NotificationsResponse { Notifications = { notifications } });
        }

        public override Task<Common.ServerVersionResponse> GetServerVersion(Common.ClientDetails request, global::Grpc.Core.ServerCallContext context)
        {
            this.notificationService.NotifyIncoming(request.ClientId, Properties.Resources.ServerChannelName, nameof(GetServerVersion));
            return Task.FromResult(new Common.ServerVersionResponse { ServerVersion = CurrentServerState.ServerVersion });
        }

        public override Task<Common.Nothing> StopServer(Common.ClientDetails request, global::Grpc.Core.ServerCallContext context)
        {
            this.notificationService.NotifyIncoming(request.ClientId, Properties.Resources.ServerChannelName, nameof(StopServer));

            var result = new Common.Nothing();
            // StopApplication only asks the host to begin shutting down and returns, so this
            // handler still completes and sends its empty reply.
            this.hostApplicationLifetime.StopApplication();

            return Task.FromResult(result);
        }

        public override Task<Common.ChannelRawDataResponse> GetChannelRawData(Common.ChannelRawDataRequest request, global::Grpc.Core.ServerCallContext context)
        {
            this.notificationService.NotifyIncoming(request.ClientId, Properties.Resources.ServerChannelName, nameof(GetChannelRawData));
            // The request names a channel, but the call is logged under the server channel like
            // the other query handlers.
            var rawData = this.storageService.GetSerializedDataForChannel(request.ChannelId);
            return Task.FromResult(new Common.ChannelRawDataResponse { ChannelRawData = rawData });
        }

        public override Task<Common.ServerStateResponse> GetServerState(Common.ClientDetails request, global::Grpc.Core.ServerCallContext context)
        {
            this.notificationService.NotifyIncoming(request.ClientId, Properties.Resources.ServerChannelName, nameof(GetServerState));
            // ToUniversalTime turns local start time into UTC, which FromDateTime requires; a
            // 10:00 start at UTC+2 is sent as 08:00Z.
            return Task.FromResult(new Common.ServerStateResponse { ServerVersion = CurrentServerState.ServerVersion, TimeStarted = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(CurrentServerState.TimeStarted.ToUniversalTime()) });
        }

        public override Task<Common.Nothing> DisconnectClient(Common.ClientDetails request, global::Grpc.Core.ServerCallContext context)
        {
            this.notificationService.NotifyIncoming(request.ClientId, Properties.Resources.ServerChannelName, nameof(DisconnectClient));
            // The client leaves every channel first, so the cleanup that follows sees channels as
            // they stand once the client is gone.
            this.storageService.RemoveClientFromAllChannels(request.ClientId);
            this.storageService.CleanupChannels();
            return Task.FromResult(new Common.Nothing());
        }
    }
}

namespace Maps.Grpc.Server.Services
{
    /// <summary>
    /// Map-data handlers: each send names the channel's active data kind and then passes the items
    /// to storage, while GetBatchPositions reads positions back together with an instance id.
    /// </summary>
    public class MapsGrpcDataExchangeService : Common.MapsGrpcDataExchange.MapsGrpcDataExchangeBase
    {
        private readonly INotificationService notificationService;

        private readonly IStorageService storageService;        

        public MapsGrpcDataExchangeService(INotificationService notificationService, IStorageService storageService)
        {
            this.notificationService = notificationService;
            this.storageService = storageService;
        }


        public override Task<Common.BatchPositionsResponse> GetBatchPositions(Common.GetBatchPositionsRequest request, global::Grpc.Core.ServerCallContext context)
        {
            this.notificationService.NotifyIncoming(request.ClientId, request.ChannelId, nameof(GetBatchPositions));

            // Storage returns an id together with positions that may be null; in that case the
            // reply carries only the id and an empty list.
            var (guid, positions) = this.storageService.GetBatchPositionsForChannel(request.ChannelId);
            // Guid.ToString gives the hyphenated 32-digit form.
            var result = new Common.BatchPositionsResponse { InstanceId = guid.ToString() };
            if (positions != null)
                result.BatchPositions.Add(positions);
            return Task.FromResult(result);
        }


        public override Task<Common.Nothing> SendLamellaSites(Common.SendLamellaSitesRequest request, global::Grpc.Core.ServerCallContext context)
        {
            this.notificationService.NotifyIncoming(request.ClientId, request.ChannelId, nameof(SendLamellaSites));
            // Each send handler passes its own kind string: LamellaSite, AreaOfInterest or
            // SiteOfInterest.
            this.storageService.SetActiveChannel(request.ChannelId, "LamellaSite");
            this.storageService.UpdateLamellaSitesForChannel(request.ChannelId, request.LamellaSites.ToList());
            return Task.FromResult(new Common.Nothing());
        }

        public override Task<Common.Nothing> SendAreasOfInterest(Common.SendAreasOfInterestRequest request, global::Grpc.Core.ServerCallContext context)
        {
            this.notificationService.NotifyIncoming(request.ClientId, request.ChannelId, nameof(SendAreasOfInterest));
            this.storageService.SetActiveChannel(request.ChannelId, "AreaOfInterest");
            this.storageService.UpdateAreasOfInterestForChannel(request.ChannelId, request.AreasOfInterest.ToList());
            return Task.FromResult(new Common.Nothing());
        }
        public override Task<Common.Nothing> SendSitesOfInterest(Common.SendSitesOfInterestRequest request, global::Grpc.Core.ServerCallContext context)
        {
            this.notificationService.NotifyIncoming(request.ClientId, request.ChannelId, nameof(SendSitesOfInterest));
            this.storageService.SetActiveChannel(request.ChannelId, "SiteOfInterest");
            this.storageService.UpdateSitesOfInterestForChannel(request.ChannelId, request.SitesOfInterest.ToList());
            return Task.FromResult(new Common.Nothing());
        }
    }
}
