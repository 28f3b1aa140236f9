/*
 * Holds one notification's originator, channel name, message text and time.
 */
using Maps.Grpc.Common;

namespace Maps.Grpc.Server.Models;

public class NotificationItem
{
    public ClientId ClientId;
    public string ChannelName;
    public string Message;
    public DateTime Time;
}
