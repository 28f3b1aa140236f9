using Maps.Grpc.Common;

namespace Maps.Grpc.Clients
{
    /// <summary>
    /// Address and port used to open the gRPC channel.
    /// </summary>
    public class ServerApiPoint : IServerApiPoint
    {
        public string ServerAddress { get; set; }
        public int ServerPort { get; set; }
        
        /// <summary>
        /// True if data has found in the windows registry, false otherwise.
        /// </summary>
        public bool IsFromRegistry { get; set; }

        /// <summary>
        /// isFromRegistry is stored as given; nothing here checks it against the address.
        /// </summary>
        public ServerApiPoint(string serverAddress, int serverPort, bool isFromRegistry)
        {
            ServerAddress = serverAddress;
            ServerPort = serverPort;
            IsFromRegistry = isFromRegistry;
        }
    }
}
