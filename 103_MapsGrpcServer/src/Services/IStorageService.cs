/*
 * Declares the server's storage contract: channel membership by client id and client type, an
 * active channel with its data type, a notification log filtered by client, and per-channel lists
 * of batch positions, lamella sites, areas and sites of interest.
 */
using Maps.Grpc.Common;
using Maps.Grpc.Server.Models;

namespace Maps.Grpc.Server.Services;

/// <summary>
/// Channels, the data sent to each channel, and the notification log.
/// </summary>
public interface IStorageService
{
    void AddChannelClient(string channelId, ClientId clientId, ClientType clientType);
    void RemoveChannelClient(string channelId, ClientId clientId, ClientType clientType);
    void SetActiveChannel(string channelId, string dataType);
    void AddNotificationItem(NotificationItem item);
    List<ClientDetails> GetClients();
    List<ChannelDetails> GetChannels();
    /// <summary>
    /// Takes both the clients to include and the clients to ignore, plus an optional maxItems that
    /// defaults to zero.
    /// </summary>
    List<Notification> GetNotifications(List<ClientId> clients, List<ClientId> ignoredClients, int maxItems = 0);
    /// <summary>
    /// Each Update method takes the whole list for a channel, and each matching Get returns a list
    /// paired with a Guid.
    /// </summary>
    void UpdateBatchPositionsForChannel(string channelId, List<BatchPosition> updatedBatchPositions);
    (Guid, List<BatchPosition>) GetBatchPositionsForChannel(string channelId);
    void UpdateLamellaSitesForChannel(string channelId, List<LamellaSite> updatedLamellaSites);
    (Guid, List<LamellaSite>) GetLamellaSitesForChannel(string channelId);
    void UpdateAreasOfInterestForChannel(string channelId, List<AreaOfInterest> areasOfInterest);
    (Guid, List<AreaOfInterest>) GetAreasOfInterestForChannel(string channelId);
    void UpdateSitesOfInterestForChannel(string channelId, List<SiteOfInterest> sitesOfInterest);
    (Guid, List<SiteOfInterest>) GetSitesOfInterestForChannel(string channelId);
    string GetSerializedDataForChannel(string channelId);
    void RemoveClientFromAllChannels(ClientId clientId);
    void CleanupChannels();
}
