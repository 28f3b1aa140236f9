using Maps.Grpc.Common;

namespace Maps.Grpc.Clients
{
    /// <summary>
    /// Tomography's side of the exchange: sends batch positions.
    /// </summary>
    public interface ITomographyGrpcClient : IGrpcAppClient
    {
        RequestResult SendBatchPositions(string sessionId, List<BatchPosition> batchPositions);
    }
}
