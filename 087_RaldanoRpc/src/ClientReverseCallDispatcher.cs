using System;
using System.Threading.Tasks;
using GrpcCallRequest = Raldano.Rpc.Grpc.CallRequest;
using GrpcCallResponse = Raldano.Rpc.Grpc.CallResponse;
using GrpcErrorData = Raldano.Rpc.Grpc.ErrorData;

namespace Raldano.Rpc
{
    /// <summary>
    /// Dispatches reverse method call request received from the server
    /// to the appropriate call handler and sends back method call responses.
    /// </summary>
    internal class ClientReverseCallDispatcher
    {
        /// <summary>
        /// Defines the number of processing threads.
        /// </summary>
        private const int NumberOfProcessingThreads = 2;

        /// <summary>
        /// Holds the client session controller.
        /// </summary>
        private readonly IClientSessionController sessionController;

        /// <summary>
        /// Holds the physical streams factory.
        /// </summary>
        private readonly IClientPhysicalStreamFactory physicalStreamFactory;

        /// <summary>
        /// Holds the call handler.
        /// </summary>
        private CallHandler callHandler;

        /// <summary>
        /// Holds the reverse method call logical stream.
        /// </summary>
        private IInboundLogicalStream<GrpcCallRequest, GrpcCallResponse> logicalStream;

        /// <summary>
        /// Holds the continuous task processor.
        /// </summary>
        private IContinuousTaskProcessor callRequestProcessor;

        /// <summary>
        /// Holds the matter serializer.
        /// </summary>
        private readonly Serializer serializer;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientReverseCallDispatcher"/> class.
        /// </summary>
        /// <param name="sessionController">The client session controller.</param>
        /// <param name="physicalStreamFactory">The physical streams factory.</param>
        public ClientReverseCallDispatcher(IClientSessionController sessionController, IClientPhysicalStreamFactory physicalStreamFactory)
        {
            // The processor is built here but its threads only start in Start, after the stream
            // exists, because the continuous task reads the stream field.
            this.sessionController = sessionController;
            this.physicalStreamFactory = physicalStreamFactory;
            serializer = new Serializer();
            this.callRequestProcessor = new ContinuousTaskProcessor(NumberOfProcessingThreads, true, "RpcReverseMethodCallThread[C]");
        }

        /// <summary>
        /// Starts the dispatcher.
        /// </summary>
        public void Start()
        {
            // The stream is created before the event subscriptions so the status-update handler
            // never sees a null stream.
            logicalStream = new ClientInboundLogicalStream<GrpcCallRequest, GrpcCallResponse>(
                this.sessionController.Session,
                () => this.physicalStreamFactory.CreateReverseMethodCallPhysicalStream());

            // This handler is never removed, so calling Start twice subscribes twice and replaces
            // the stream the first handler captured.
            this.sessionController.Session.StatusUpdater.InboundSessionStatusUpdateReceived += (s, a) => logicalStream.ProcessInboundSessionStatusUpdate(a);
            logicalStream.Stopped += sessionController.ProcessStreamStopNotification;

            logicalStream.Start();

            // Start reverse method call request receiving thread.
            callRequestProcessor.AddContinuousTask(ProcessNextCallRequestAsync);
            // Starts NumberOfProcessingThreads (2) loops that each read, handle and answer one
            // request at a time, so up to two reverse calls run at once.
            callRequestProcessor.Start();
        }

        /// <summary>
        /// Stops the dispatcher.
        /// </summary>
        public void Stop()
        {
            // The stream is stopped first so pending reads fail with StreamStoppedException,
            // letting the processor loops end before Stop waits on them.
            logicalStream.Stop();
            this.callRequestProcessor.Stop();
        }

        /// <summary>
        /// Registers call handler.
        /// </summary>
        /// <param name="callHandler">The handler method.</param>
        public void RegisterCallHandler(CallHandler callHandler)
        {
            this.callHandler = callHandler;
        }

        /// <summary>
        /// Processes next call request.
        /// </summary>
        /// <param name="continuousTaskContext">The continuous task context.</param>
        private async Task ProcessNextCallRequestAsync(IContinuousTaskContext continuousTaskContext)
        {
            try
            {
                var grpcCallRequest = await logicalStream.ReadAsync();
                // The handler runs on a dedicated synchronous thread so blocking user code does
                // not hold a thread-pool thread or the read loop.
                var grpcCallResponse = await continuousTaskContext.RunSynchronousTaskAsync(() => PerformLocalCall(grpcCallRequest));
                await logicalStream.WriteAsync(grpcCallResponse);
            }
            catch (StreamStoppedException)
            {
                // Turned into OperationCanceledException because that is the exception the
                // processor loop treats as a normal exit.
                throw new OperationCanceledException();
            }
        }

        /// <summary>
        /// Performs the local method call.
        /// </summary>
        /// <param name="grpcCallRequest">The remote method call request.</param>
        private GrpcCallResponse PerformLocalCall(GrpcCallRequest grpcCallRequest)
        {
            GrpcCallResponse grpcCallResponse;

            try
            {
                // Every failure, including a missing handler (null delegate) or a serialization
                // error, is caught below and sent back as an error response instead of ending the
                // loop.
                var callRequest = serializer.DeserializeCallRequest(grpcCallRequest);

                var callResponse = callHandler(callRequest);

                grpcCallResponse = serializer.SerializeCallResponse(callResponse);
            }
            catch (Exception ex)
            {
                // Only the message is kept; the original exception type and stack trace are not
                // sent to the server.
                var grpcErrorData = new GrpcErrorData
                {
                    ExceptionType = "Raldano.Exceptions.Infrastructure.InfrastructureException",
                    Message = $"Cannot perform call. {ex.Message}"
                };
                grpcCallResponse = new GrpcCallResponse { ErrorData = grpcErrorData };
            }

            // Set on both paths so the server can match the response to its request; without it
            // the caller would never be answered.
            grpcCallResponse.ExchangeId = grpcCallRequest.ExchangeId;

            return grpcCallResponse;
        }
    }
}
