/*
 * Serves object destruction requests that a remote peer sends back over a reverse gRPC stream
 * opened by this side. Start opens the DestroyObjects duplex call, tagged with the session ID, and
 * hands it to a call processor. The processor passes each incoming request through
 * PerformLocalReverseObjectDestruction on a single thread. The registered handler does the actual
 * destruction; this class only converts between gRPC messages and internal types and turns any
 * failure into an error response.
 */
using System;
using Raldano.Rpc.Grpc;
using Grpc.Core;


namespace Raldano.Rpc
{
    internal class ReverseObjectDestructionDispatcher
    {
        private const int NumberOfProcessingThreads = 1;


        private readonly GenericReverseRpc.GenericReverseRpcClient reverseGrpcClient;
        /// <summary>
        /// The type arguments are reversed from a normal call: this side sends destruction
        /// responses and receives destruction requests.
        /// </summary>
        private AsyncDuplexStreamingCall<Grpc.ObjectDestructionResponse, Grpc.ObjectDestructionRequest> grpcReverseCallStream;
        private ObjectDestructionHandler objectDestructionHandler;
        private readonly Serializer serializer;
        private string sessionId;
        private AsyncDuplexStreamingCallProcessor<Grpc.ObjectDestructionRequest, Grpc.ObjectDestructionResponse> callProcessor;


        public ReverseObjectDestructionDispatcher(string sessionId, GenericReverseRpc.GenericReverseRpcClient reverseGrpcClient,
            Grpc.StreamTaskExecutor grpcStreamTaskExecutor)
        {
            this.reverseGrpcClient = reverseGrpcClient;
            this.sessionId = sessionId;
            serializer = new Serializer();
            callProcessor = new AsyncDuplexStreamingCallProcessor<Grpc.ObjectDestructionRequest, Grpc.ObjectDestructionResponse>(
                grpcStreamTaskExecutor, NumberOfProcessingThreads, PerformLocalReverseObjectDestruction, "RpcReverseObjectDestructionThread");
        }


        public void Start()
        {
            Metadata metadata = Grpc.StreamHelper.ConstructMetadata(sessionId);
            grpcReverseCallStream = reverseGrpcClient.DestroyObjects(metadata);

            callProcessor.Start(grpcReverseCallStream);
        }


        public void Stop()
        {
            callProcessor.Stop();
        }


        /// <summary>
        /// Should be registered before Start. If it is still null when a request arrives, the
        /// invocation throws and the peer gets an error response.
        /// </summary>
        public void RegisterObjectDestructionHandler(ObjectDestructionHandler handler)
        {
            objectDestructionHandler = handler;
        }


        /// <summary>
        /// Any failure, whether in deserializing, in the handler or in serializing, becomes an
        /// error response typed as InfrastructureException, with the original message appended.
        /// </summary>
        private Grpc.ObjectDestructionResponse PerformLocalReverseObjectDestruction(Grpc.ObjectDestructionRequest
            grpcObjectDestructionRequest)
        {
            Grpc.ObjectDestructionResponse grpcObjectDestructionResponse;

            try
            {
                ObjectDestructionRequest objectDestructionRequest = serializer.DeserializeObjectDestructionRequest(grpcObjectDestructionRequest);
                ObjectDestructionResponse objectDestructionResponse = objectDestructionHandler(objectDestructionRequest);
                grpcObjectDestructionResponse = serializer.SerializeObjectDestructionResponse(objectDestructionResponse);
            }
            catch(Exception ex)
            {
                Grpc.ErrorData errorData = new Grpc.ErrorData
                {
                    ExceptionType = typeof(Exceptions.Infrastructure.InfrastructureException).FullName,
                    Message = $"Perform reverse object destruction failed: {ex.Message}"
                };

                grpcObjectDestructionResponse = new Grpc.ObjectDestructionResponse
                {
                    ErrorData = errorData
                };
            }

            // Copied on both paths so the peer can match each response to its request.
            grpcObjectDestructionResponse.ExchangeId = grpcObjectDestructionRequest.ExchangeId;
            return grpcObjectDestructionResponse;
        }
    }
}
