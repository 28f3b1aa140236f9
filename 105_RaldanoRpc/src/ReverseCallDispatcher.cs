using System;
using Grpc.Core;

namespace Raldano.Rpc
{
    /// <summary>
    /// Dispatches calls arriving from the remote side over the reverse call stream to the registered local
    /// call handler and sends back the responses.
    /// </summary>
    internal class ReverseCallDispatcher
    {
        private const int NumberOfProcessingThreads = 2;

        private readonly Grpc.GenericReverseRpc.GenericReverseRpcClient reverseGrpcClient;
        private AsyncDuplexStreamingCall<Grpc.CallResponse, Grpc.CallRequest> grpcReverseCallStream;
        private CallHandler callHandler;
        private readonly Serializer serializer;
        private string sessionId;
        private AsyncDuplexStreamingCallProcessor<Grpc.CallRequest, Grpc.CallResponse> callProcessor;

        public ReverseCallDispatcher(string sessionId, Grpc.GenericReverseRpc.GenericReverseRpcClient reverseGrpcClient,
            Grpc.StreamTaskExecutor grpcStreamTaskExecutor)
        {
            this.reverseGrpcClient = reverseGrpcClient;
            this.sessionId = sessionId;
            this.serializer = new Serializer();
            // The processor is built here but handles nothing until Start gives it the stream.
            this.callProcessor = new AsyncDuplexStreamingCallProcessor<Grpc.CallRequest, Grpc.CallResponse>(
                grpcStreamTaskExecutor, NumberOfProcessingThreads, PerformLocalReverseCall,
                "RpcReverseCallProcessingThread");
        }

        /// <summary>
        /// Opens the reverse call stream and starts processing of the incoming calls.
        /// </summary>
        public void Start()
        {
            // The stream is tagged with this dispatcher's session ID through its metadata.
            var metadata = Grpc.StreamHelper.ConstructMetadata(sessionId);
            // The stream is opened before the processor starts, because the processor reads
            // requests from it and writes responses to it.
            grpcReverseCallStream = reverseGrpcClient.PerformCalls(metadata);
            callProcessor.Start(grpcReverseCallStream);
        }

        /// <summary>
        /// Stops processing of the incoming calls.
        /// </summary>
        public void Stop()
        {
            callProcessor.Stop();
        }

        /// <summary>
        /// Registers the handler the incoming calls are dispatched to.
        /// </summary>
        /// <param name="callHandler">Handler of the incoming calls.</param>
        public void RegisterCallHandler(CallHandler callHandler)
        {
            this.callHandler = callHandler;
        }

        /// <summary>
        /// Performs a local call dispatching to the registered call handler.
        /// </summary>
        /// <param name="grpcCallRequest">GRPC call request to dispatch.</param>
        /// <returns>GRPC call response from the local handler.</returns>
        private Grpc.CallResponse PerformLocalReverseCall(Grpc.CallRequest grpcCallRequest)
        {
            Grpc.CallResponse grpcCallResponse;
            try
            {
                var callRequest = serializer.DeserializeCallRequest(grpcCallRequest);
                var callResponse = callHandler.Invoke(callRequest);
                grpcCallResponse = serializer.SerializeCallResponse(callResponse);
            }
            catch (Exception e)
            {
                var errorData = new Grpc.ErrorData
                {
                    ExceptionType = ExceptionTypeName.InfrastructureException,
                    Message = "Perform reverse call failed: " + e.Message
                };
                grpcCallResponse = new Grpc.CallResponse { ErrorData = errorData };
            }

            // Set on both paths so the remote side can match every response, error or not, to its
            // request.
            grpcCallResponse.ExchangeId = grpcCallRequest.ExchangeId;
            return grpcCallResponse;
        }
    }
}
