namespace Maps.Grpc.Clients
{
    /// <summary>
    /// An application client of the server.
    /// </summary>
    public interface IGrpcAppClient
    {
        RequestResult Disconnect();
    }
}
