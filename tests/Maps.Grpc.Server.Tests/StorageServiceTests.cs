/*
 * Drives StorageService directly, without gRPC: selection of channels per data type, ordering and
 * filtering of notifications, and cleanup of channels no client holds.
 */
using System.Collections.Generic;
using System.Linq;
using Maps.Grpc.Common;
using Maps.Grpc.Server.Models;
using Maps.Grpc.Server.Services;
using Xunit;

namespace Maps.Grpc.Server.Tests
{
    public class StorageServiceTests
    {
        [Fact]
        public void SendingToAChannelSelectsItAndDeselectsOthersOfTheSameDataTypeOnly()
        {
            var storage = new StorageService();
            foreach (var channel in new[] { "a", "b", "c" })
            {
                storage.AddChannelClient(channel, ClientId.Tomography, ClientType.Announcer);
            }

            storage.SetActiveChannel("a", "BatchPosition");
            storage.SetActiveChannel("c", "LamellaSite");
            storage.SetActiveChannel("b", "BatchPosition");
            // A name never added neither creates a channel nor deselects "b", as the count of 3
            // and the selection show.
            storage.SetActiveChannel("unknown", "BatchPosition");

            var selected = storage.GetChannels().Where(x => x.IsSelected).Select(x => x.ChannelId).OrderBy(x => x);
            // "a" lost its selection to "b" because both carry BatchPosition; "c" keeps its
            // selection because its data type differs.
            Assert.Equal(new[] { "b", "c" }, selected);
            Assert.Equal(3, storage.GetChannels().Count);
        }

        [Fact]
        public void NotificationsComeNewestFirstFilteredByClientAndCappedByMax()
        {
            var storage = new StorageService();
            var notifications = new ApiNotificationService(storage);
            notifications.NotifyIncoming(ClientId.Maps, "c", "first");
            notifications.NotifyIncoming(ClientId.Tomography, "c", "second");
            notifications.NotifyOutgoing(ClientId.Maps, "c", "third");

            var none = new List<ClientId>();
            // Incoming and outgoing notifications are both stored; max 2 returns the newest two,
            // "third" first.
            Assert.Equal(new[] { "third", "second" }, storage.GetNotifications(none, none, 2).Select(x => x.Message));
            // The include list keeps only Maps' notifications; with no max given, every match
            // returns.
            Assert.Equal(new[] { "third", "first" }, storage.GetNotifications(new List<ClientId> { ClientId.Maps }, none).Select(x => x.Message));
            // The exclude list drops Maps, and a max of -1 does not cap the result.
            Assert.Equal(new[] { "second" }, storage.GetNotifications(none, new List<ClientId> { ClientId.Maps }, -1).Select(x => x.Message));
        }

        [Fact]
        public void CleanupDropsOnlyChannelsThatNoClientHoldsTogetherWithTheirData()
        {
            var storage = new StorageService();
            storage.AddChannelClient("left", ClientId.Maps, ClientType.Announcer);
            storage.AddChannelClient("kept", ClientId.Maps, ClientType.Listener);
            storage.AddChannelClient("kept", ClientId.Tomography, ClientType.Announcer);
            storage.UpdateSitesOfInterestForChannel("left", new List<SiteOfInterest> { new SiteOfInterest { Name = "s" } });

            storage.RemoveClientFromAllChannels(ClientId.Maps);
            // Removing Maps leaves "left" with no client, so cleanup drops it along with the sites
            // stored under it.
            storage.CleanupChannels();

            Assert.Equal("kept", Assert.Single(storage.GetChannels()).ChannelId);
            // "kept" survives because Tomography still holds it, and it reports ChannelExists.
            Assert.Equal(ChannelState.ChannelExists, storage.GetChannels()[0].State);
            Assert.Null(storage.GetSitesOfInterestForChannel("left").Item2);
        }
    }
}
