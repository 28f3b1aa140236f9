/*
 * Models one channel as the clients announcing on it and listening to it, plus the data type it
 * was last selected for. Its state is derived from those two lists on every read rather than
 * stored.
 */
using Maps.Grpc.Common;

namespace Maps.Grpc.Server.Models;

public class ChannelItem
{
    public string ChannelId;
    public List<ClientId> Announcers;
    public List<ClientId> Listeners;
    public string ChannelDataType;
    public bool IsSelected;

    /// <summary>
    /// Computed on each read, so it always matches the current list counts. For example, 1
    /// announcer and 0 listeners gives ChannelExists, 0 and 2 gives ChannelListening, and 1 and 2
    /// gives ChannelInProgress.
    /// </summary>
    public ChannelState ChannelState =>
        (Announcers.Count > 0) switch
        {
            true when Listeners.Count > 0 => ChannelState.ChannelInProgress,
            true => ChannelState.ChannelExists,
            _ => Listeners.Count > 0 ? ChannelState.ChannelListening : ChannelState.ChannelEmpty
        };

    public ChannelItem(string channelId)
    {
        ChannelId = channelId;
        // An empty data type matches no name in StorageService.GetSerializedDataForChannel until
        // SetActiveChannel assigns one.
        ChannelDataType = "";
        Announcers = new List<ClientId>();
        Listeners = new List<ClientId>();
    }
}
