/*
 * Base for application clients: it keeps the shared system client beside the gRPC channel that the
 * base opens, and disconnects through that system client. Any exception thrown there becomes a
 * failed result.
 */
using Maps.Grpc.Common;

namespace Maps.Grpc.Clients
{
    public abstract class GrpcAppClientBase : GrpcClientBase, IGrpcAppClient
    {
        protected readonly ISystemGrpcClient systemGrpcClient;

        protected GrpcAppClientBase(ISystemGrpcClient systemGrpcClient, IServerApiPoint apiPoint, ClientId clientId) : base(apiPoint, clientId)
        {
            this.systemGrpcClient = systemGrpcClient;
        }

        public RequestResult Disconnect()
        {
            try
            {
                // The returned result is not examined, so only a thrown exception produces a
                // failure here.
                systemGrpcClient.DisconnectClient();
            }
            catch
            {
                return new RequestResult($"Failed to disconnnect {this.clientId} client.");
            }

            return new RequestResult();
        }
    }
}
