/*
 * Serves the server-streaming gRPC call through which a session receives asynchronous event
 * invocations. The client opens the call with an EventStreamingRequest naming its session. Under a
 * session-based operation permit, the trunk asks the factory for an outbound physical stream bound
 * to the call's writer, attaches it to that session's logical stream, and then runs it. The
 * factory takes the session ID from the request message and the stream ID from the headers, checks
 * them against the session and builds a write-only reader/writer.
 */
using Grpc.Core;
using Raldano.Rpc.Grpc;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Raldano.Rpc
{
    internal class ServerAsyncEventInvocationLogicalStreamTrunk : ServerOutboundLogicalStreamTrunk<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse>
    {
        private readonly IServerAsyncEventInvocationPhysicalStreamFactory asyncEventInvocationPhysicalStreamFactory;

        public ServerAsyncEventInvocationLogicalStreamTrunk(string grpcCallMethodName, IServerSessionController sessionController, IServerAsyncEventInvocationPhysicalStreamFactory asyncEventInvocationPhysicalStreamFactory)
            : base(grpcCallMethodName, sessionController, outboundPhysicalStreamFactory: null)
        {
            this.asyncEventInvocationPhysicalStreamFactory = asyncEventInvocationPhysicalStreamFactory;
        }

        public async Task HandleGrpcStreamingCallAsync(Grpc.EventStreamingRequest grpcEventStreamingRequest, IAsyncStreamWriter<Grpc.EventInvocationRequest> grpcStreamWriter, ServerCallContext grpcContext)
        {
            try
            {
                string sessionId = grpcEventStreamingRequest.SessionId;
                IServerOutboundPhysicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> stream;
                IServerSessionResources session;
                // The permit is released once the stream is attached, so the session operation
                // does not stay open for the stream's whole life.
                using (sessionController.BeginSessionBasedOperation(sessionId, out session))
                {
                    stream = asyncEventInvocationPhysicalStreamFactory.CreatePhysicalStream(session, grpcEventStreamingRequest, grpcStreamWriter, grpcContext);
                    GetLogicalStream(sessionId).AttachPhysicalStream(stream);
                }
                
                // Awaited outside the permit; any exception it raises is mapped below into a gRPC
                // status.
                await stream.RunAsync();
            }
            catch (StreamStoppedException se)
            {
                // Stopped streams and stopped session operations both reach the client as
                // Cancelled; anything else becomes Unknown with the original message.
                throw new RpcException(new Status(StatusCode.Cancelled, se.Message));
            }
            catch (SessionOperationsStoppedException sse)
            {
                throw new RpcException(new Status(StatusCode.Cancelled, sse.Message));
            }
            catch (Exception ex)
            {
                throw new RpcException(new Status(StatusCode.Unknown, ex.Message));
            }
        }

        /// <summary>
        /// Rejected because this call receives one EventStreamingRequest instead of a stream of
        /// responses to read.
        /// </summary>
        public override Task HandleGrpcStreamingCallAsync(IAsyncStreamReader<Grpc.EventInvocationResponse> grpcStreamReader, IAsyncStreamWriter<Grpc.EventInvocationRequest> grpcStreamWriter, ServerCallContext grpcContext)
        {
            throw new NotSupportedException($"{nameof(ServerAsyncEventInvocationLogicalStreamTrunk)} does not support {nameof(HandleGrpcStreamingCallAsync)}() method in the standard form. An override accepting Grpc.EventStreamingRequest is implemented instead.");
        }

        protected override IServerOutboundLogicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> CreateLogicalStream(IServerSessionResources session, CancellationToken cancellationToken)
        {
            return new ServerAsyncEventInvocationLogicalStream(session, cancellationToken);
        }
    }

    internal class ServerAsyncEventInvocationPhysicalStreamFactory : ServerPhysicalStreamFactoryBase, IServerAsyncEventInvocationPhysicalStreamFactory
    {
        /// <summary>
        /// Unlike the base form, the session ID comes from the request message, while the stream
        /// ID, which may be null, still comes from the gRPC headers.
        /// </summary>
        protected PhysicalStreamMetadata ExtractStreamMetadata(Grpc.EventStreamingRequest grpcEventStreamingRequest, Metadata grpcMetadata)
        {
            PhysicalStreamMetadata metadata = new PhysicalStreamMetadata
            {
                SessionId = grpcEventStreamingRequest.SessionId,
                StreamId = grpcMetadata.GetStreamIdOrNull()
            };
            return metadata;
        }

        protected override PhysicalStreamMetadata ExtractStreamMetadata(Metadata grpcMetadata)
        {
            throw new NotSupportedException($"{nameof(ServerAsyncEventInvocationLogicalStreamTrunk)} does not support {nameof(ExtractStreamMetadata)}() method in the standard form. An override accepting Grpc.EventStreamingRequest is implemented instead.");
        }

        public IServerOutboundPhysicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> CreatePhysicalStream(IServerSessionResources session, Grpc.EventStreamingRequest grpcEventStreamingRequest, IAsyncStreamWriter<Grpc.EventInvocationRequest> grpcStreamWriter, ServerCallContext grpcContext)
        {
            PhysicalStreamMetadata streamMetadata = ExtractStreamMetadata(grpcEventStreamingRequest, grpcContext.RequestHeaders);
            CheckStreamMetadata(streamMetadata, session);
            
            // The reader is null because a server-streaming call has no inbound messages; the
            // reader/writer and the stream both use the session's cancellation token.
            PhysicalStreamReaderWriter<Grpc.EventInvocationResponse, Grpc.EventInvocationRequest> readerWriter = new PhysicalStreamReaderWriter<Grpc.EventInvocationResponse, Grpc.EventInvocationRequest>(grpcStreamReader: null, grpcStreamWriter, session.CancellationToken);
            var stream = new ServerOutboundPhysicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse>(streamMetadata, readerWriter, session.CancellationToken);
            return stream;
        }
    }
}
