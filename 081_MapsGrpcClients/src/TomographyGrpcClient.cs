using Maps.Grpc.Common;
using static Maps.Grpc.Common.TomographyGrpcDataExchange;

namespace Maps.Grpc.Clients
{
    /// <summary>
    /// Client that acts as ClientId.Tomography: it sends batch positions to a channel it announces.
    /// </summary>
    public class TomographyGrpcClient : GrpcAppClientBase, ITomographyGrpcClient
    {
        private readonly TomographyGrpcDataExchangeClient tomographyGrpcDataExchangeClient;

        public TomographyGrpcClient(IServerApiPoint apiPoint, ISystemGrpcClient systemGrpcClient)
            : base(systemGrpcClient, apiPoint, ClientId.Tomography)
        {
            tomographyGrpcDataExchangeClient = new TomographyGrpcDataExchangeClient(channel);
        }

        /// <summary>
        /// Announces the channel, then replaces its batch positions with the given list.
        /// </summary>
        /// <param name="sessionId">The Id of the channel to announce.</param>
        /// <param name="batchPositions">The batch positions to send.</param>
        public RequestResult SendBatchPositions(string sessionId, List<BatchPosition> batchPositions)
        {
            var announced = systemGrpcClient.AddAnnouncer(sessionId);
            if (announced.Failure)
            {
                return announced;
            }

            var request = new SendBatchPositionsRequest()
            {
                ChannelId = sessionId,
                ClientId = this.clientId
            };

            request.BatchPositions.Add(batchPositions);

            try
            {
                tomographyGrpcDataExchangeClient.SendBatchPositions(request);
            }
            catch (Exception ex)
            {
                return new RequestResult("Failed to send batch positions.", ex.Message);
            }

            return new RequestResult();
        }
    }
}
