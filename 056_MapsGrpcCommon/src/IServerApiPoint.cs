namespace Maps.Grpc.Common
{
    /// <summary>
    /// Address and port of the Maps gRPC data exchange server.
    /// </summary>
    public interface IServerApiPoint
    {
        string ServerAddress { get; }
        int ServerPort { get; }
    }
}
