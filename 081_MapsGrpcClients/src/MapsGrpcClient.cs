/*
 * Maps-side client that reads batch positions from server channels and sends lamella sites, areas
 * of interest and sites of interest to them. Channel discovery and membership go through the
 * shared system client, while the data itself travels over a separate gRPC stub. Reads return
 * nulls on failure and senders return a RequestResult. Each sender first calls RestoreChannel, so
 * Maps is an announcer on the target channel before its data request goes out.
 */
using Grpc.Core;
using Maps.Grpc.Common;
using static Maps.Grpc.Common.MapsGrpcDataExchange;

namespace Maps.Grpc.Clients
{
    public class MapsGrpcClient : GrpcAppClientBase, IMapsGrpcClient
    {
        /// <summary>
        /// Data-exchange stub that carries every batch read and every send; it is built over the
        /// base channel or injected.
        /// </summary>
        private readonly MapsGrpcDataExchangeClient mapsGrpcDataExchangeClient;

        public MapsGrpcClient(IServerApiPoint apiPoint, ISystemGrpcClient systemGrpcClient)
            : base(systemGrpcClient, apiPoint, ClientId.Maps)
        {
            // The base constructor has already run at this point, so the channel it opened is
            // available here.
            mapsGrpcDataExchangeClient = new MapsGrpcDataExchangeClient(channel);
        }

        // This constructor is used on unit testing to pass a mock of MapsGrpcDataExchangeClient.
        public MapsGrpcClient(IServerApiPoint apiPoint, ISystemGrpcClient systemGrpcClient, MapsGrpcDataExchangeClient mapsGrpcDataExchangeClient)
            : base(systemGrpcClient, apiPoint, ClientId.Maps)
        {
            // The base constructor still opens its own channel from apiPoint, but this stub does
            // not use it.
            this.mapsGrpcDataExchangeClient = mapsGrpcDataExchangeClient;
        }

        /// <summary>
        /// Returns Batch from a specific Channel.
        /// </summary>
        /// <param name="channel">A Channel identifier of a Maps channel.</param>
        public (string? instanceId, List<BatchPosition>? batchPositions) GetBatchPositions(string channel)
        {
            List<BatchPosition>? batchPositions;
            string? instanceId;

            // Any exception, including an RPC failure, collapses to (null, null), and callers test
            // instanceId for null to detect it.
            try
            {
                var request = new GetBatchPositionsRequest()
                {
                    ClientId = this.clientId,
                    ChannelId = channel,
                };

                var response = mapsGrpcDataExchangeClient.GetBatchPositions(request);

                // Copies the repeated field into a new List that the caller owns.
                batchPositions = response.BatchPositions.ToList();
                instanceId = response.InstanceId;
            }
            catch (Exception)
            {
                return (null, null);
            }

            return (instanceId, batchPositions);
        }

        /// <summary>
        /// Returns a Dictionary with Channel Id and Batch List.
        /// This call will add Maps as a Listener from a channel if Maps is not listening one.
        /// </summary>
        public Dictionary<string, (string instanceId, List<BatchPosition> batchPositions)> GetBatchPositionsFromAllChannels()
        {
            var batchPositionsByChannel = new Dictionary<string, (string instanceId, List<BatchPosition> batchPositions)>();

            var channels = systemGrpcClient.GetChannels();

            // A null channel list yields an empty dictionary rather than null.
            if (channels == null)
            {
                return batchPositionsByChannel;
            }

            foreach (var channel in channels)
            {
                // Only channels whose DataType is exactly "BatchPosition" are read.
                if (channel.DataType == "BatchPosition")
                {
                    if (!channel.Listeners.Contains(ClientId.Maps))
                    {
                        // The result of AddListener is not checked, so the read below still runs
                        // if registration fails.
                        systemGrpcClient.AddListener(channel.ChannelId);
                    }

                    var batchPositions = GetBatchPositions(channel.ChannelId);

                    // Example: channel A (batch, Maps already listening) is read and kept; channel
                    // B (another type) is skipped; channel C (batch, read fails) gets AddListener,
                    // and its null instanceId leaves it out. Dictionary.Add throws if the list
                    // repeats a ChannelId.
                    if (batchPositions.instanceId != null)
                    {
                        batchPositionsByChannel.Add(channel.ChannelId, batchPositions);
                    }
                }
            }

            return batchPositionsByChannel;
        }

        /// <summary>
        /// Returns batch/image from the selected channel at brimerel.xm or nulls if no channel is selected.
        /// </summary>
        public (string? channelId, string? instanceId, List<BatchPosition>? batchPositions) GetBatchPositionsFromSelectedChannel()
        {
            var channels = systemGrpcClient.GetChannels();

            if (channels == null)
            {
                return (null, null, null);
            }

            // If several batch channels are selected, the first in server order wins.
            var channel = channels.Where(x => x.IsSelected && x.DataType == "BatchPosition").FirstOrDefault();

            if (channel == null)
            {
                return (null, null, null);
            }

            // Unlike the all-channels read, this does not register Maps as a listener. On a failed
            // read the channelId is still returned, with null instance and list.
            var batchPositions = GetBatchPositions(channel.ChannelId);

            return (channel.ChannelId, batchPositions.instanceId, batchPositions.batchPositions);
        }

        /// <summary>
        /// Sends a list of lamella sites to a selected channel
        /// </summary>
        /// <param name="sessionId">Channel Id of an announcer.</param>
        /// <param name="lamellaSites">The list of lamella sites.</param>
        public RequestResult SendLamellaSites(string sessionId, List<LamellaSite> lamellaSites)
        {
            // A setup failure is returned unchanged, and no send is attempted.
            var requestSetup = RestoreChannel(sessionId, ClientType.Announcer);
            if (requestSetup.Failure)
            {
                return requestSetup;
            }

            var request = new SendLamellaSitesRequest()
            {
                ChannelId = sessionId,
                ClientId = ClientId.Maps
            };

            // Appends all items to the repeated field. This sits outside the try, so a null list
            // or element throws to the caller.
            request.LamellaSites.Add(lamellaSites);

            try
            {
                mapsGrpcDataExchangeClient.SendLamellaSites(request);
            }
            catch (Exception ex)
            {
                // The exception text is kept as OrigMessage beside the fixed message.
                return new RequestResult("Failed to send lamella sites.", ex.Message);
            }

            return new RequestResult();
        }

        /// <summary>
        /// Sends a list of Areas of interest to a created (announced) channel.
        /// </summary>
        /// <param name="sessionId">The Id of announced channel.</param>
        /// <param name="areasOfInterest">The list of Areas Of Interest to send.</param>
        public RequestResult SendAreasOfInterest(string sessionId, List<AreaOfInterest> areasOfInterest)
        {
            var requestSetup = RestoreChannel(sessionId, ClientType.Announcer);
            if (requestSetup.Failure)
            {
                return requestSetup;
            }

            var request = new SendAreasOfInterestRequest()
            {
                ChannelId = sessionId,
                ClientId = ClientId.Maps
            };

            // Same pattern as lamella sites: announcer restore, bulk append outside the try, then
            // the send.
            request.AreasOfInterest.Add(areasOfInterest);

            try
            {
                mapsGrpcDataExchangeClient.SendAreasOfInterest(request);
            }
            catch (Exception ex)
            {
                return new RequestResult("Failed to send areas of interest.", ex.Message);
            }

            return new RequestResult();
        }

        /// <summary>
        /// Sends sites of interest by the same restore, append and send steps, returning the setup
        /// failure or send failure as a RequestResult.
        /// </summary>
        public RequestResult SendSitesOfInterest(string sessionId, List<SiteOfInterest> sitesOfInterest)
        {
            var requestSetup = RestoreChannel(sessionId, ClientType.Announcer);
            if (requestSetup.Failure)
            {
                return requestSetup;
            }

            var request = new SendSitesOfInterestRequest()
            {
                ChannelId = sessionId,
                ClientId = ClientId.Maps
            };

            request.SitesOfInterest.Add(sitesOfInterest);

            try
            {
                mapsGrpcDataExchangeClient.SendSitesOfInterest(request);
            }
            catch (Exception ex)
            {
                return new RequestResult("Failed to send sites of interest.", ex.Message);
            }

            return new RequestResult();
        }

        /// <summary>
        /// Ensures this client holds the given role on a channel, adding it only when the server's
        /// channel list does not already show it.
        /// </summary>
        private RequestResult RestoreChannel(string channelId, ClientType clientType)
        {
            try
            {
                var channels = systemGrpcClient.GetChannels();

                // A null channel list makes this throw, which becomes "Failed to restore channel."
                // An unknown channelId yields a placeholder with empty role lists, so registration
                // is always attempted for it.
                var found = channels!.Where(x => x.ChannelId == channelId).DefaultIfEmpty(
                    new ChannelDetails()
                    {
                        ChannelId = channelId
                    }).First();

                // For a clientType other than Announcer or Listener, nothing is registered and
                // success is returned.
                if (clientType == ClientType.Announcer)
                {
                    if (!found.Announcers.Any(x => x == this.clientId))
                    {
                        // The returned result is not inspected; only a thrown exception turns into
                        // a failure here.
                        systemGrpcClient.AddAnnouncer(channelId);
                    }
                }

                if (clientType == ClientType.Listener)
                {
                    if (!found.Listeners.Any(x => x == this.clientId))
                    {
                        systemGrpcClient.AddListener(channelId);
                    }
                }
            }
            catch (Exception ex)
            {
                return new RequestResult("Failed to restore channel.", ex.Message);
            }

            return new RequestResult();
        }
    }
}
