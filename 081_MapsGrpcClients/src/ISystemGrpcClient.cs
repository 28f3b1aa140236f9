/*
 * Declares the calls for channel membership, notifications and the server itself. Every method
 * except TestConnection returns either a RequestResult or a nullable value.
 */
using Maps.Grpc.Common;

namespace Maps.Grpc.Clients
{
    /// <summary>
    /// Channel membership, notifications, and server state and control.
    /// </summary>
    public interface ISystemGrpcClient
    {
        /// <summary>
        /// TomographyGrpcClient calls this before it sends batch positions, and it returns this
        /// result unchanged when it fails.
        /// </summary>
        RequestResult AddAnnouncer(string channelId);
        RequestResult AddListener(string channelId);
        RequestResult RemoveAnnouncer(string channelId);
        RequestResult RemoveListener(string channelId);
        List<ChannelDetails>? GetChannels();
        List<ClientDetails>? GetClients();
        List<Notification>? GetNotifications(int maxNotifications, bool ignoreMine = true);
        List<Notification>? GetNotifications(List<ClientId> included, List<ClientId> ignored, int maxNotidfications);
        string? GetServerVersion();
        RequestResult StopServer();
        string? GetRawChannelData(string channelId);
        void TestConnection(Action<string> actionCallback);
        ServerState? GetServerState();
        RequestResult DisconnectClient();
    }
}
