using Maps.Grpc.Common;

namespace Maps.Grpc.Clients
{
    /// <summary>
    /// Maps' side of the exchange: reads batch positions, sends lamella sites, areas and sites of interest.
    /// </summary>
    public interface IMapsGrpcClient : IGrpcAppClient
    {
        (string? instanceId, List<BatchPosition>? batchPositions) GetBatchPositions(string channel);
        Dictionary<string, (string instanceId, List<BatchPosition> batchPositions)> GetBatchPositionsFromAllChannels();
        (string? channelId, string? instanceId, List<BatchPosition>? batchPositions) GetBatchPositionsFromSelectedChannel();
        RequestResult SendLamellaSites(string sessionId, List<LamellaSite> lamellaSites);
        RequestResult SendAreasOfInterest(string sessionId, List<AreaOfInterest> areasOfInterest);
        RequestResult SendSitesOfInterest(string sessionId, List<SiteOfInterest> sitesOfInterest);
    }
}
