/*
 * Opens the gRPC calls that carry one client session's streams and wraps each call in a physical
 * stream object. Every Create method draws a new logical stream id from the shared generator and
 * attaches the session id and that id as call metadata. It then starts one call on either the
 * forward or the reverse gRPC client. The call's streams are wrapped in a
 * PhysicalStreamReaderWriter: its first type argument is what is read from the response stream,
 * and its second is what is written to the request stream. The four event invocation streams also
 * carry one of the fixed event stream ids declared below.
 */
using Raldano.Rpc.Grpc;
using static Raldano.Rpc.Grpc.GenericRpc;

namespace Raldano.Rpc
{
    internal class ClientPhysicalStreamFactory
            : IClientPhysicalStreamFactory
    {
        /// <summary>
        /// Fixed event stream ids sent as event stream id metadata. They tell the four event
        /// invocation channels apart and are separate from the logical ids drawn from the
        /// generator, so a given channel keeps the same number every time it is opened.
        /// </summary>
        public const int AsyncEventInvocationStreamId = 1;
        public const int SyncEventInvocationStreamId = 2;
        public const int ReverseAsyncEventInvocationStreamId = 3;
        public const int ReverseSyncEventInvocationStreamId = 4;

        private readonly string sessionId;
        private readonly GenericRpcClient grpcClient;
        private readonly Grpc.GenericReverseRpc.GenericReverseRpcClient reverseGrpcClient;
        /// <summary>
        /// Shared source of logical stream ids. Each Create call consumes one number, the event
        /// invocation methods included.
        /// </summary>
        private readonly SequenceNumberGenerator streamIdGenerator;

        public ClientPhysicalStreamFactory(string sessionId,
                GenericRpcClient grpcClient,
                Grpc.GenericReverseRpc.GenericReverseRpcClient reverseGrpcClient,
                SequenceNumberGenerator streamIdGenerator)
        {
            this.sessionId = sessionId;
            this.grpcClient = grpcClient;
            this.reverseGrpcClient = reverseGrpcClient;
            this.streamIdGenerator = streamIdGenerator;
        }

        /// <summary>
        /// Opens a two-way status channel: both directions carry SessionStatusUpdate, read from the
        /// call's response stream and written to its request stream.
        /// </summary>
        public IUndirectedPhysicalStream<Grpc.SessionStatusUpdate, Grpc.SessionStatusUpdate> CreateSessionStatusUpdateStream()
        {
            // The same id goes into the metadata and into the returned stream object, so the call
            // and the wrapper carry a matching id.
            int streamId = streamIdGenerator.GenerateSequenceNumber();

            var grpcMetadata = new global::Grpc.Core.Metadata().WithSessionIdAndStreamId(sessionId, streamId);

            var grpcCall = grpcClient.UpdateSessionStatus(grpcMetadata);

            var physicalStreamReaderWriter = new PhysicalStreamReaderWriter<Grpc.SessionStatusUpdate,
                    Grpc.SessionStatusUpdate>(grpcCall.ResponseStream,
                        grpcCall.RequestStream);

            return new ClientSessionStatusUpdatePhysicalStream(sessionId, streamId, physicalStreamReaderWriter);
        }

        /// <summary>
        /// Opens the server-streaming call over which asynchronous event invocations arrive. The
        /// event stream id is sent both in metadata and in the EventStreamingRequest body.
        /// </summary>
        public IInboundPhysicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> CreateAsyncEventInvocationPhysicalStream()
        {
            const int eventStreamId = AsyncEventInvocationStreamId; // this stream must have the specified number to match the server-side architecture
            int logicalStreamId = streamIdGenerator.GenerateSequenceNumber();

            global::Grpc.Core.Metadata grpcMetadata = new global::Grpc.Core.Metadata()
                .WithSessionId(sessionId).WithStreamId(logicalStreamId).WithEventStreamId(eventStreamId);
            var eventStreamingRequest = new EventStreamingRequest();
            eventStreamingRequest.SessionId = sessionId;
            // The cast is needed because the message field is unsigned; the constant is 1, so the
            // value is unchanged.
            eventStreamingRequest.EventStreamId = (uint)eventStreamId;

            var grpcCall = grpcClient.BeginEventInvocations(eventStreamingRequest, grpcMetadata);

            // No writer is passed because this call has no request stream after the initial
            // message, so nothing is answered back over it.
            var physicalStreamReaderWriter = new PhysicalStreamReaderWriter<Grpc.EventInvocationRequest,
                    Grpc.EventInvocationResponse>(grpcCall.ResponseStream, null);

            return new ClientAsyncEventInvocationPhysicalStream(sessionId, logicalStreamId, physicalStreamReaderWriter);
        }

        public IInboundPhysicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> CreateSyncEventInvocationPhysicalStream()
        {
            const int eventStreamId = SyncEventInvocationStreamId;
            int logicalStreamId = streamIdGenerator.GenerateSequenceNumber();

            global::Grpc.Core.Metadata grpcMetadata = new global::Grpc.Core.Metadata()
                .WithSessionId(sessionId).WithStreamId(logicalStreamId).WithEventStreamId(eventStreamId);

            // Unlike the async variant, this is a two-way call: invocation requests arrive on the
            // response stream and the client writes EventInvocationResponse into the request
            // stream.
            var grpcCall = grpcClient.PerformEventInvocations(grpcMetadata);

            var physicalStreamReaderWriter = new PhysicalStreamReaderWriter<Grpc.EventInvocationRequest,
                    Grpc.EventInvocationResponse>(grpcCall.ResponseStream, grpcCall.RequestStream);

            return new ClientInboundPhysicalStream<Grpc.EventInvocationRequest,
                    Grpc.EventInvocationResponse>(sessionId, logicalStreamId, physicalStreamReaderWriter);
        }

        /// <summary>
        /// The reverse methods from here open calls on the reverse client. The server's requests
        /// arrive on the response stream and the client writes the matching responses to the
        /// request stream, hence the inbound stream type.
        /// </summary>
        public IInboundPhysicalStream<Grpc.ObjectDestructionRequest, Grpc.ObjectDestructionResponse>
                CreateReverseObjectDestructionPhysicalStream()
        {
            int logicalStreamId = streamIdGenerator.GenerateSequenceNumber();

            global::Grpc.Core.Metadata grpcMetadata = new global::Grpc.Core.Metadata()
                .WithSessionIdAndStreamId(sessionId, logicalStreamId);

            var grpcCall = reverseGrpcClient.DestroyObjects(grpcMetadata);

            var physicalStreamReaderWriter = new PhysicalStreamReaderWriter<Grpc.ObjectDestructionRequest,
                    Grpc.ObjectDestructionResponse>(grpcCall.ResponseStream, grpcCall.RequestStream);

            // Like the other factories, this passes the generated logical id to the stream, matching
            // the id carried in the metadata.
            return new ClientInboundPhysicalStream<Grpc.ObjectDestructionRequest, Grpc.ObjectDestructionResponse>(sessionId, logicalStreamId, physicalStreamReaderWriter);
        }

        /// <summary>
        /// Same pattern as object destruction, for CallRequest and CallResponse exchanges.
        /// </summary>
        public IInboundPhysicalStream<Grpc.CallRequest, Grpc.CallResponse> CreateReverseMethodCallPhysicalStream()
        {
            int logicalStreamId = streamIdGenerator.GenerateSequenceNumber();

            global::Grpc.Core.Metadata grpcMetadata = new global::Grpc.Core.Metadata()
                .WithSessionIdAndStreamId(sessionId, logicalStreamId);

            var grpcCall = reverseGrpcClient.PerformCalls(grpcMetadata);

            var physicalStreamReaderWriter = new PhysicalStreamReaderWriter<Grpc.CallRequest,
                    Grpc.CallResponse>(grpcCall.ResponseStream, grpcCall.RequestStream);

            return new ClientInboundPhysicalStream<Grpc.CallRequest, Grpc.CallResponse>(sessionId,
                    logicalStreamId, physicalStreamReaderWriter);
        }

        public IInboundPhysicalStream<Grpc.EventRegistrationRequest, Grpc.EventRegistrationResponse>
            CreateReverseEventRegistrationPhysicalStream()
        {
            int logicalStreamId = streamIdGenerator.GenerateSequenceNumber();

            global::Grpc.Core.Metadata grpcMetadata = new global::Grpc.Core.Metadata()
                .WithSessionIdAndStreamId(sessionId, logicalStreamId);

            var grpcCall = reverseGrpcClient.RegisterEvents(grpcMetadata);

            var physicalStreamReaderWriter = new PhysicalStreamReaderWriter<Grpc.EventRegistrationRequest,
                    Grpc.EventRegistrationResponse>(grpcCall.ResponseStream, grpcCall.RequestStream);

            return new ClientInboundPhysicalStream<Grpc.EventRegistrationRequest,
                    Grpc.EventRegistrationResponse>(sessionId, logicalStreamId, physicalStreamReaderWriter);
        }

        public IInboundPhysicalStream<Grpc.EventUnregistrationRequest, Grpc.EventUnregistrationResponse>
            CreateReverseEventUnregistrationPhysicalStream()
        {
            int logicalStreamId = streamIdGenerator.GenerateSequenceNumber();

            global::Grpc.Core.Metadata grpcMetadata = new global::Grpc.Core.Metadata()
                .WithSessionIdAndStreamId(sessionId, logicalStreamId);

            var grpcCall = reverseGrpcClient.UnregisterEvents(grpcMetadata);

            var physicalStreamReaderWriter = new PhysicalStreamReaderWriter<Grpc.EventUnregistrationRequest,
                    Grpc.EventUnregistrationResponse>(grpcCall.ResponseStream, grpcCall.RequestStream);

            return new ClientInboundPhysicalStream<Grpc.EventUnregistrationRequest,
                    Grpc.EventUnregistrationResponse>(sessionId, logicalStreamId,
                            physicalStreamReaderWriter);
        }

        /// <summary>
        /// Outbound direction: the client sends event invocation requests and reads responses, so
        /// the reader and writer type arguments are swapped compared with the inbound streams.
        /// </summary>
        public IOutboundPhysicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse>
            CreateReverseAsyncEventInvocationPhysicalStream()
        {
            int logicalStreamId = streamIdGenerator.GenerateSequenceNumber();
            const int eventStreamId = ReverseAsyncEventInvocationStreamId; // this stream must have the specified number to match the server-side architecture

            global::Grpc.Core.Metadata grpcMetadata = new global::Grpc.Core.Metadata()
                .WithSessionId(sessionId).WithStreamId(logicalStreamId).WithEventStreamId(eventStreamId);
            var eventStreamingRequest = new EventStreamingRequest();
            eventStreamingRequest.SessionId = sessionId;
            eventStreamingRequest.EventStreamId = (uint)ReverseAsyncEventInvocationStreamId;

            // Owned by this call alone. Cancelling it aborts the gRPC call, and the only code here
            // that cancels it is the delegate handed to the response reader below.
            var grpcStreamCancellationTokenSource = new System.Threading.CancellationTokenSource();

            var grpcCall = reverseGrpcClient.BeginEventInvocations(grpcMetadata,
                    cancellationToken: grpcStreamCancellationTokenSource.Token);

            // The response side is read through GrpcSingleResponseStreamReader, which receives the
            // call and a callback that cancels the call's token.
            var grpcResponseStream = new GrpcSingleResponseStreamReader(grpcCall,
                    delegate()
                    {
                        grpcStreamCancellationTokenSource.Cancel();
                    });

            // The request stream is used directly, so invocation requests are written straight
            // into the gRPC call.
            global::Grpc.Core.IAsyncStreamWriter<Grpc.EventInvocationRequest> grpcRequestStream = grpcCall.RequestStream;

            var physicalStreamReaderWriter = new PhysicalStreamReaderWriter<Grpc.EventInvocationResponse,
                Grpc.EventInvocationRequest>(grpcResponseStream, grpcRequestStream);

            return new ClientReverseAsyncEventInvocationPhysicalStream(sessionId, logicalStreamId, physicalStreamReaderWriter);
        }

        public IOutboundPhysicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse>
            CreateReverseSyncEventInvocationPhysicalStream()
        {
            int logicalStreamId = streamIdGenerator.GenerateSequenceNumber();
            const int eventStreamId = ReverseSyncEventInvocationStreamId;

            global::Grpc.Core.Metadata grpcMetadata = new global::Grpc.Core.Metadata()
                .WithSessionId(sessionId).WithStreamId(logicalStreamId).WithEventStreamId(eventStreamId);

            // Synchronous counterpart: a plain two-way call without its own cancellation source,
            // wrapped as a generic outbound stream.
            var grpcCall = reverseGrpcClient.PerformEventInvocations(grpcMetadata);

            var physicalStreamReaderWriter = new PhysicalStreamReaderWriter<Grpc.EventInvocationResponse,
                    Grpc.EventInvocationRequest>(grpcCall.ResponseStream, grpcCall.RequestStream);

            return new ClientOutboundPhysicalStream<Grpc.EventInvocationRequest,
                    Grpc.EventInvocationResponse>(sessionId, logicalStreamId,
                            physicalStreamReaderWriter);
        }
    }
}
