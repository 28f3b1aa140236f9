/*
 * Implements the tomography data-exchange gRPC endpoints on top of IStorageService. Each call
 * first reports itself through notificationService with the client id, channel id and method name.
 * SendBatchPositions marks the channel as selected for BatchPosition and stores the positions.
 * Each Get method returns the stored list with the instance id of the latest write. All work is
 * synchronous, so results are wrapped with Task.FromResult.
 */
using Maps.Grpc.Common;
using Grpc.Core;

namespace Maps.Grpc.Server.Services;

public class TomographyGrpcDataExchangeService : TomographyGrpcDataExchange.TomographyGrpcDataExchangeBase
{
    private readonly INotificationService notificationService;
    private readonly IStorageService storageService;

    public TomographyGrpcDataExchangeService(
        INotificationService notificationService,
        IStorageService storageService)
    {
        this.notificationService = notificationService;
        this.storageService = storageService;
    }

    public override Task<Nothing> SendBatchPositions(
        SendBatchPositionsRequest request,
        ServerCallContext context
    )
    {
        notificationService.NotifyIncoming(request.ClientId, request.ChannelId, nameof(SendBatchPositions));

        // Selecting the channel before storing sets its data type to nameof(BatchPosition), the
        // name GetSerializedDataForChannel switches on. If no client has been added to the channel
        // yet, it is not selected, but the positions are still stored.
        storageService.SetActiveChannel(request.ChannelId, nameof(BatchPosition));
        storageService.UpdateBatchPositionsForChannel(request.ChannelId, request.BatchPositions.ToList());

        return Task.FromResult(new Nothing());
    }

    public override Task<LamellaSitesResponse> GetLamellaSites(
        GetLamellaSitesRequest request,
        ServerCallContext context
    )
    {
        notificationService.NotifyIncoming(request.ClientId, request.ChannelId, nameof(GetLamellaSites));

        // With nothing stored, instanceId is Guid.Empty and its string form is sent.
        var (instanceId, lamellaSites) = storageService.GetLamellaSitesForChannel(request.ChannelId);
        var result = new LamellaSitesResponse
        {
            InstanceId = instanceId.ToString()
        };

        // A null list leaves the repeated field empty instead of passing null to Add.
        if (lamellaSites is not null)
        {
            result.LamellaSites.Add(lamellaSites);
        }

        return Task.FromResult(result);
    }

    public override Task<AreasOfInterestResponse> GetAreasOfInterest(
        GetAreasOfInterestRequest request,
        ServerCallContext context
    )
    {
        notificationService.NotifyIncoming(request.ClientId, request.ChannelId, nameof(GetAreasOfInterest));

        // Guid.Empty and a null list come back when the channel has no areas stored.
        var (instanceId, areasOfInterest) = storageService.GetAreasOfInterestForChannel(request.ChannelId);
        var result = new AreasOfInterestResponse
        {
            InstanceId = instanceId.ToString()
        };

        if (areasOfInterest is not null)
        {
            result.AreasOfInterest.Add(areasOfInterest);
        }

        return Task.FromResult(result);
    }

    public override Task<SitesOfInterestResponse> GetSitesOfInterest(
        GetSitesOfInterestRequest request,
        ServerCallContext context
    )
    {
        notificationService.NotifyIncoming(request.ClientId, request.ChannelId, nameof(GetSitesOfInterest));

        // Guid.Empty and a null list come back when the channel has no sites stored.
        var (instanceId, sitesOfInterest) = storageService.GetSitesOfInterestForChannel(request.ChannelId);
        var result = new SitesOfInterestResponse
        {
            InstanceId = instanceId.ToString()
        };

        if (sitesOfInterest is not null)
        {
            result.SitesOfInterest.Add(sitesOfInterest);
        }

        return Task.FromResult(result);
    }
}
