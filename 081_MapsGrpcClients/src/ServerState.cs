/*
 * Holds the version and start time that the system client builds from a server-state reply.
 */
namespace Maps.Grpc.Clients
{
    public class ServerState
    {
        public string ServerVersion { get; set; }
        public DateTime TimeStarted {  get; set; }
        
        public ServerState(string serverVersion, DateTime timeStarted)
        {
            ServerVersion = serverVersion;
            TimeStarted = timeStarted;
        }
    }
}
