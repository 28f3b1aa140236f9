using Maps.Grpc.Common;

namespace Maps.Grpc.Server.Services;

/// <summary>
/// Reports each request that reaches the server, and each message that it sends out.
/// </summary>
public interface INotificationService
{
    void NotifyIncoming(ClientId clientId, string channelId, string message);
    void NotifyOutgoing(ClientId clientId, string channelId, string message);
}
