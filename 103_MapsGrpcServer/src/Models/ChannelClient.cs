/*
 * Holds a client's identifier together with its client type.
 */
using Maps.Grpc.Common;

namespace Maps.Grpc.Server.Models;

public class ChannelClient
{
    public ClientId ClientId;
    public ClientType ClientType;
}
