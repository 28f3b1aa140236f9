/*
 * Ties the inbound physical stream base to event invocation request and response messages, passing
 * the session ID, stream ID and reader-writer to the base unchanged.
 */
using Google.Protobuf.Collections;

using Raldano.Rpc.Grpc;

namespace Raldano.Rpc
{
	internal class ClientAsyncEventInvocationPhysicalStream: ClientInboundPhysicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse>
	{
		public ClientAsyncEventInvocationPhysicalStream(string sessionId, int streamId, IPhysicalStreamReaderWriter<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> streamReaderWriter)
			: base(sessionId, streamId, streamReaderWriter)
		{
		}
	}
}
