/*
 * Builds asynchronous and synchronous event streams for one session, giving each a new identifier
 * from the injected sequence generator and handing every stream the same gRPC client.
 */
using Raldano.Rpc.Grpc;
using static Raldano.Rpc.Grpc.GenericRpc;

namespace Raldano.Rpc
{
    internal class EventStreamFactory : IEventStreamFactory
    {
        private readonly string sessionId;
        /// <summary>
        /// Each Create call draws one number from this generator before it builds the stream.
        /// </summary>
        private SequenceNumberGenerator streamIdGenerator;
        private readonly GenericRpcClient grpcClient;

        public EventStreamFactory(string sessionId, GenericRpcClient grpcClient, SequenceNumberGenerator streamIdGenerator)
        {
            this.sessionId = sessionId;
            this.grpcClient = grpcClient;
            this.streamIdGenerator = streamIdGenerator;
        }

        public AsyncEventStream CreateAsyncEventStream()
        {
            int eventStreamId = streamIdGenerator.GenerateSequenceNumber();
            return new AsyncEventStream(sessionId, eventStreamId, grpcClient);
        }

        public SyncEventStream CreateSyncEventStream()
        {
            int eventStreamId = streamIdGenerator.GenerateSequenceNumber();
            return new SyncEventStream(sessionId, eventStreamId, grpcClient);
        }
    }
}
