/*
 * A separate type for the asynchronous event invocation stream the client sends to the server; it
 * adds nothing to ClientOutboundPhysicalStream and passes its arguments straight to the base.
 */
using Raldano.Rpc.Grpc;

namespace Raldano.Rpc
{
    internal class ClientReverseAsyncEventInvocationPhysicalStream
            : ClientOutboundPhysicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse>
    {
        public ClientReverseAsyncEventInvocationPhysicalStream(string sessionId, int streamId,
                IPhysicalStreamReaderWriter<Grpc.EventInvocationResponse, Grpc.EventInvocationRequest> streamReaderWriter)
                : base(sessionId, streamId, streamReaderWriter)
        {
        }
    }
}
