/*
 * Keeps the server's in-memory state: channel membership and selection, four kinds of per-channel
 * data lists keyed by channel id, and a notification log. A channel entry is created when its
 * first client is added. Every write to a channel, including each data update through Refresh,
 * renews the channel's metadata, and GetChannels reports that time as DataUpdateTime.
 * SetActiveChannel records the channel's data type, which GetSerializedDataForChannel then uses to
 * pick a data store. CleanupChannels deletes channels that have no clients, together with their
 * data.
 */
using Google.Protobuf.WellKnownTypes;
using Maps.Grpc.Common;
using Maps.Grpc.Server.Models;

namespace Maps.Grpc.Server.Services;

public class StorageService : IStorageService
{
    /// <summary>
    /// The four data stores use the same channel-id key as this store, and CleanupChannels removes
    /// all five entries together.
    /// </summary>
    private readonly StorageWithKey<string, ChannelItem> channelsStorage;
    private readonly StorageWithKey<string, List<BatchPosition>> batchPositionsStorage;
    private readonly StorageWithKey<string, List<LamellaSite>> lamellaSitesStorage;
    private readonly StorageWithKey<string, List<AreaOfInterest>> areasOfInterestStorage;
    private readonly StorageWithKey<string, List<SiteOfInterest>> sitesOfInterestStorage;
    private readonly StorageWithoutKey<NotificationItem> notificationsStorage;

    public StorageService()
    {
        // No limit is passed, so ShrinkStorage never evicts from the keyed stores.
        channelsStorage = new StorageWithKey<string, ChannelItem>();
        batchPositionsStorage = new StorageWithKey<string, List<BatchPosition>>();
        lamellaSitesStorage = new StorageWithKey<string, List<LamellaSite>>();
        areasOfInterestStorage = new StorageWithKey<string, List<AreaOfInterest>>();
        sitesOfInterestStorage = new StorageWithKey<string, List<SiteOfInterest>>();
        notificationsStorage = new StorageWithoutKey<NotificationItem>(3000);
    }

    public void AddChannelClient(
        string channelId,
        ClientId clientId,
        ClientType clientType)
    {
        var (metaData, channel) = channelsStorage.GetWithMetaData(channelId);
        // Creates the channel when the id is unknown. The channel is only stored by the Set call
        // at the end.
        channel ??= new ChannelItem(channelId);

        if (clientType == ClientType.Announcer)
        {
            // Removing matches before adding keeps each client in a role list at most once and
            // moves it to the end. Other clients stay in place.
            channel.Announcers.RemoveAll(x => x == clientId);
            channel.Announcers.Add(clientId);
        }

        if (clientType == ClientType.Listener)
        {
            channel.Listeners.RemoveAll(x => x == clientId);
            channel.Listeners.Add(clientId);
        }

        // Stores the channel even when the client was already present, which renews the channel's
        // metadata.
        channelsStorage.Set(channelId, channel);
    }

    public void RemoveChannelClient(
        string channelId,
        ClientId clientId,
        ClientType clientType)
    {
        var (metaData, channel) = channelsStorage.GetWithMetaData(channelId);
        // Null metadata means the channel doesn't exist. Nothing is created then, so removing from
        // an unknown channel has no effect.
        if (metaData is not null)
        {
            if (clientType == ClientType.Announcer)
            {
                channel.Announcers.RemoveAll(x => x == clientId);
            }

            if (clientType == ClientType.Listener)
            {
                channel.Listeners.RemoveAll(x => x == clientId);
            }

            // Runs whether or not anything was removed, and empty channels stay stored until
            // CleanupChannels runs.
            channelsStorage.Set(channelId, channel);
        }
    }

    public void SetActiveChannel(
        string channelId,
        string dataType)
    {
        var channelItem = channelsStorage.Get(channelId);
        // Matches only a stored channel that is not yet selected. A channel that is already
        // selected keeps its old data type. For example, selecting it again with LamellaSite after
        // BatchPosition changes nothing.
        if (channelItem is { IsSelected: false })
        {
            // Only channels already holding the same data type are deselected, so channels of
            // other types stay selected.
            DeactivateOtherChannels(channelId, dataType);
            channelItem.IsSelected = true;
            channelItem.ChannelDataType = dataType;
            channelsStorage.Set(channelId, channelItem);
        }
    }

    private void DeactivateOtherChannels(
        string channelId,
        string dataType)
    {
        // A channel that was never selected has an empty data type, so it matches only when
        // dataType is empty.
        var channelsWithTheSameDataType = channelsStorage
            .GetAll()
            .Where(x => x.ChannelId != channelId && x.ChannelDataType == dataType)
            .ToList();

        foreach (var channelItem in channelsWithTheSameDataType)
        {
            channelItem.IsSelected = false;
            // Writing back also renews each deselected channel's metadata.
            channelsStorage.Set(channelItem.ChannelId, channelItem);
        }
    }

    public void AddNotificationItem(NotificationItem item)
    {
        notificationsStorage.Set(item);
    }

    public List<ClientDetails> GetClients()
    {
        // Merges announcers and listeners from every channel. Distinct then uses ClientId's
        // default equality, so a client found in several channels or roles is listed once.
        return channelsStorage
            .GetAll()
            .Select(x => x.Announcers.Concat(x.Listeners))
            .SelectMany(x => x)
            .Distinct()
            .Select(x =>
                new ClientDetails
                {
                    ClientId = x
                })
            .ToList();
    }

    public List<ChannelDetails> GetChannels()
    {
        // Item1 is the metadata and Item2 the channel. UTC conversion is needed because
        // Timestamp.FromDateTime accepts only UTC DateTime values.
        return channelsStorage
            .GetAllWithMetaData()
            .Select(x =>
                new ChannelDetails
                {
                    ChannelId = x.Item2.ChannelId,
                    Announcers = { x.Item2.Announcers },
                    Listeners = { x.Item2.Listeners },
                    State = x.Item2.ChannelState,
                    IsSelected = x.Item2.IsSelected,
                    DataType = x.Item2.ChannelDataType,
                    DataInstanceId = "",
                    DataUpdateTime = Timestamp.FromDateTime(x.Item1.TimeCreated.ToUniversalTime())
                })
            .ToList();
    }

    public List<Notification> GetNotifications(
        List<ClientId> clients,
        List<ClientId> ignoredClients,
        int maxItems = 0)
    {
        // Sorts newest first using the storage metadata time, not NotificationItem.Time, and
        // formats that time with DateTime.ToString.
        var fetchedNotifications = notificationsStorage
            .GetAll()
            .OrderByDescending(x => x.Item1.TimeCreated)
            .Select(x => new Common.Notification
            {
                OriginatorId = x.Item2.ClientId,
                TimeCreated = x.Item1.TimeCreated.ToString(),
                Message = x.Item2.Message
            })
            .ToList();


        // An empty clients list applies no include filter. Both lists must be non-null because
        // Count is read. The ignore filter runs after the include filter, so a client in both
        // lists is excluded.
        if (clients.Count > 0)
        {
            fetchedNotifications = fetchedNotifications
                .Where(x => clients.Contains(x.OriginatorId))
                .ToList();
        }

        if (ignoredClients.Count > 0)
        {
            fetchedNotifications = fetchedNotifications
                .Where(x => !ignoredClients.Contains(x.OriginatorId))
                .ToList();
        }

        // The limit is applied after filtering. For example, with clients [A] and maxItems 3, the
        // result is A's three newest notifications. A limit of zero or less returns everything.
        if (maxItems > 0)
        {
            return fetchedNotifications.Take(maxItems).ToList();
        }

        return fetchedNotifications;
    }

    public void UpdateBatchPositionsForChannel(
        string channelId,
        List<BatchPosition> updatedBatchPositions)
    {
        // Storing gives the data a new InstanceId. Refresh then renews the channel's time, and it
        // does nothing when the channel isn't stored.
        batchPositionsStorage.Set(channelId, updatedBatchPositions);
        channelsStorage.Refresh(channelId);
    }

    public (Guid, List<BatchPosition>) GetBatchPositionsForChannel(string channelId)
    {
        var (metaData, batchPositions) = batchPositionsStorage.GetWithMetaData(channelId);

        // When no data is stored, returns Guid.Empty with a null list.
        return (metaData?.InstanceId ?? Guid.Empty, batchPositions);
    }

    public void UpdateLamellaSitesForChannel(
        string channelId,
        List<LamellaSite> updatedLamellaSites)
    {
        lamellaSitesStorage.Set(channelId, updatedLamellaSites);
        channelsStorage.Refresh(channelId);
    }

    public (Guid, List<LamellaSite>) GetLamellaSitesForChannel(string channelId)
    {
        var (metaData, batchPositions) = lamellaSitesStorage.GetWithMetaData(channelId);

        return (metaData?.InstanceId ?? Guid.Empty, batchPositions);
    }

    public void UpdateAreasOfInterestForChannel(
        string channelId,
        List<AreaOfInterest> areasOfInterest)
    {
        areasOfInterestStorage.Set(channelId, areasOfInterest);
        channelsStorage.Refresh(channelId);
    }

    public (Guid, List<AreaOfInterest>) GetAreasOfInterestForChannel(string channelId)
    {
        var (metaData, batchPositions) = areasOfInterestStorage.GetWithMetaData(channelId);

        return (metaData?.InstanceId ?? Guid.Empty, batchPositions);
    }

    public void UpdateSitesOfInterestForChannel(
        string channelId,
        List<SiteOfInterest> sitesOfInterest)
    {
        sitesOfInterestStorage.Set(channelId, sitesOfInterest);
        channelsStorage.Refresh(channelId);
    }

    public (Guid, List<SiteOfInterest>) GetSitesOfInterestForChannel(string channelId)
    {
        var (metaData, batchPositions) = sitesOfInterestStorage.GetWithMetaData(channelId);

        return (metaData?.InstanceId ?? Guid.Empty, batchPositions);
    }

    /// <summary>
    /// Returns an empty string when the channel is missing or its data type is not one of the four
    /// names below. Returns null when the type matches but no data is stored.
    /// </summary>
    public string GetSerializedDataForChannel(string channelId)
    {
        var channel = channelsStorage.Get(channelId);
        if (channel is null)
        {
            return String.Empty;
        }

        return channel.ChannelDataType switch
        {
            "BatchPosition" => batchPositionsStorage.GetSerialized(channelId),
            "LamellaSite" => lamellaSitesStorage.GetSerialized(channelId),
            "AreaOfInterest" => areasOfInterestStorage.GetSerialized(channelId),
            "SiteOfInterest" => sitesOfInterestStorage.GetSerialized(channelId),
            _ => String.Empty
        };
    }

    public void RemoveClientFromAllChannels(ClientId clientId)
    {
        // Works on a snapshot list. Each RemoveChannelClient call re-stores the channel, and
        // channels left empty are kept until CleanupChannels runs.
        var channels = channelsStorage.GetAll();
        
        foreach (var channel in channels)
        {
            RemoveChannelClient(channel.ChannelId, clientId, ClientType.Announcer);
            RemoveChannelClient(channel.ChannelId, clientId, ClientType.Listener);
        }
    }

    public void CleanupChannels()
    {
        // Only channels with no announcers and no listeners qualify. Notifications are not
        // touched.
        var channels = channelsStorage
            .GetAll()
            .Where(x => x.Listeners.Count == 0 && x.Announcers.Count == 0)
            .ToList();

        foreach (var channel in channels)
        {
            channelsStorage.Remove(channel.ChannelId);
            batchPositionsStorage.Remove(channel.ChannelId);
            areasOfInterestStorage.Remove(channel.ChannelId);
            sitesOfInterestStorage.Remove(channel.ChannelId);
            lamellaSitesStorage.Remove(channel.ChannelId);
        }
    }
}
