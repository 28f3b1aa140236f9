/*
 * Handles event registration and unregistration requests that the server sends to the client, and
 * sends event invocations back when a handler raises an event through the callback it received.
 * Start builds four logical streams, each given a delegate that obtains its gRPC stream from the
 * physical stream factory. Each stream is subscribed to session status updates, reports its stop
 * to the session controller, and is started. Start then runs two task processors that repeatedly
 * read a request, run the registered handler and write the response. The handler receives
 * InvokeSyncEvent or InvokeAsyncEvent as its callback, chosen by the requested event mode.
 */
using System;
using Raldano.Exceptions.Infrastructure;
using Raldano.Rpc.Grpc;

namespace Raldano.Rpc
{
    internal class ClientReverseEventDispatcher
    {
        private readonly IClientSessionController sessionController;
        private readonly IClientPhysicalStreamFactory physicalStreamFactory;

        /// <summary>
        /// Set by the Register methods. If a handler is still null when a request arrives, calling
        /// it throws inside the local registration method, which turns the exception into an error
        /// reply.
        /// </summary>
        private EventRegistrationHandler eventRegistrationHandler;
        private EventUnregistrationHandler eventUnregistrationHandler;

        private ClientInboundLogicalStream<Grpc.EventRegistrationRequest, Grpc.EventRegistrationResponse>
            eventRegistrationLogicalStream;

        private ClientInboundLogicalStream<Grpc.EventUnregistrationRequest, Grpc.EventUnregistrationResponse>
            eventUnregistrationLogicalStream;

        private IOutboundLogicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse>
            asyncEventInvocationLogicalStream;

        private IOutboundLogicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse>
            syncEventInvocationLogicalStream;

        private IContinuousTaskProcessor eventRegistrationRequestProcessor;
        private IContinuousTaskProcessor eventUnregistrationRequestProcessor;

        /// <summary>
        /// Created in Start and shared by all four logical streams. Stop cancels it before stopping
        /// them, so calling Stop before Start throws on the null source.
        /// </summary>
        private System.Threading.CancellationTokenSource cancellationTokenSource;

        private readonly Serializer serializer;
        /// <summary>
        /// Brackets each synchronous event invocation for its whole round trip.
        /// </summary>
        private readonly OperationGuard operationGuard;

        public ClientReverseEventDispatcher(IClientSessionController sessionController,
                IClientPhysicalStreamFactory physicalStreamFactory, OperationGuard operationGuard)
        {
            this.sessionController = sessionController;
            this.physicalStreamFactory = physicalStreamFactory;
            this.operationGuard = operationGuard;

            // Each processor is constructed here but runs nothing until Start adds its task and
            // starts it.
            eventRegistrationRequestProcessor = new ContinuousTaskProcessor(1, false, "RpcReverseEventRegistrationThread[C]");
            eventUnregistrationRequestProcessor = new ContinuousTaskProcessor(1, false, "RpcReverseEventUnregistrationThread[C]");

            serializer = new Serializer();
        }

        public void Start()
        {
            cancellationTokenSource = new System.Threading.CancellationTokenSource();

            {
                // A factory delegate is passed instead of an open stream, so the gRPC call is
                // opened when the logical stream invokes the delegate, not here.
                eventRegistrationLogicalStream = new ClientInboundLogicalStream<Grpc.EventRegistrationRequest,
                    Grpc.EventRegistrationResponse>(sessionController.Session,
                        delegate()
                        {
                            return physicalStreamFactory.CreateReverseEventRegistrationPhysicalStream();
                        }, cancellationTokenSource.Token);

                // Every status update received for the session is forwarded to this stream; the
                // other three blocks repeat the same subscription for their streams.
                sessionController.Session.StatusUpdater.InboundSessionStatusUpdateReceived +=
                    delegate(System.Object obj, SessionStatusUpdate status)
                    {
                        eventRegistrationLogicalStream.ProcessInboundSessionStatusUpdate(status);
                    };

                // A stopped stream is reported to the session controller.
                eventRegistrationLogicalStream.Stopped += sessionController.ProcessStreamStopNotification;

                eventRegistrationLogicalStream.Start();
            }

            {
                eventUnregistrationLogicalStream = new ClientInboundLogicalStream<Grpc.EventUnregistrationRequest,
                        Grpc.EventUnregistrationResponse>(sessionController.Session,
                            delegate()
                            {
                                return physicalStreamFactory.CreateReverseEventUnregistrationPhysicalStream();
                            }, cancellationTokenSource.Token);

                sessionController.Session.StatusUpdater.InboundSessionStatusUpdateReceived +=
                    delegate(System.Object obj, SessionStatusUpdate status)
                    {
                        eventUnregistrationLogicalStream.ProcessInboundSessionStatusUpdate(status);
                    };

                eventUnregistrationLogicalStream.Stopped += sessionController.ProcessStreamStopNotification;

                eventUnregistrationLogicalStream.Start();
            }

            {
                // Async invocations use the dedicated logical stream type over the reverse async
                // physical stream; the sync stream below uses the generic outbound type.
                asyncEventInvocationLogicalStream = new ClientReverseAsyncEventInvocationLogicalStream(
                    sessionController.Session,
                        delegate()
                        {
                            return physicalStreamFactory.CreateReverseAsyncEventInvocationPhysicalStream();
                        }, cancellationTokenSource.Token);

                sessionController.Session.StatusUpdater.InboundSessionStatusUpdateReceived +=
                        delegate(System.Object obj, SessionStatusUpdate status)
                        {
                            asyncEventInvocationLogicalStream.ProcessInboundSessionStatusUpdate(status);
                        };

                asyncEventInvocationLogicalStream.Stopped += sessionController.ProcessStreamStopNotification;

                asyncEventInvocationLogicalStream.Start();
            }

            {
                syncEventInvocationLogicalStream =
                        new ClientOutboundLogicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse>(
                                sessionController.Session,
                                    delegate()
                                    {
                                        return physicalStreamFactory.CreateReverseSyncEventInvocationPhysicalStream();
                                    }, cancellationTokenSource.Token);

                sessionController.Session.StatusUpdater.InboundSessionStatusUpdateReceived +=
                        delegate(System.Object obj, SessionStatusUpdate status)
                        {
                            syncEventInvocationLogicalStream.ProcessInboundSessionStatusUpdate(status);
                        };

                syncEventInvocationLogicalStream.Stopped += sessionController.ProcessStreamStopNotification;

                syncEventInvocationLogicalStream.Start();
            }

            // Processors are started only after all four streams have been started, so the first
            // ReadAsync runs against a started stream.
            eventRegistrationRequestProcessor.AddContinuousTask(ProcessNextEventRegistrationRequestAsync);

            eventRegistrationRequestProcessor.Start();

            eventUnregistrationRequestProcessor.AddContinuousTask(ProcessNextEventUnregistrationRequestAsync);

            eventUnregistrationRequestProcessor.Start();
        }

        public void Stop()
        {
            // Cancelling first signals all streams through the shared token before each one is
            // stopped explicitly; the processors are stopped last.
            cancellationTokenSource.Cancel();

            eventRegistrationLogicalStream.Stop();
            eventUnregistrationLogicalStream.Stop();

            asyncEventInvocationLogicalStream.Stop();
            syncEventInvocationLogicalStream.Stop();

            eventRegistrationRequestProcessor.Stop();
            eventUnregistrationRequestProcessor.Stop();
        }

        public void RegisterEventRegistrationHandler(EventRegistrationHandler eventRegistrationHandler)
        {
            this.eventRegistrationHandler = eventRegistrationHandler;
        }

        public void RegisterEventUnregistrationHandler(EventUnregistrationHandler eventUnregistrationHandler)
        {
            this.eventUnregistrationHandler = eventUnregistrationHandler;
        }

        /// <summary>
        /// Fire-and-forget: whatever PerformExchange returns is discarded and a
        /// StreamStoppedException is swallowed, so the caller never learns whether the invocation
        /// arrived.
        /// </summary>
        private EventInvocationResponse InvokeAsyncEvent(EventInvocationRequest eventInvocationRequest)
        {
            Grpc.EventInvocationRequest grpcEventInvocationRequest
                = serializer.SerializeEventInvocationRequest(eventInvocationRequest);

            try
            {
                asyncEventInvocationLogicalStream.PerformExchange(grpcEventInvocationRequest);
            }
            catch (StreamStoppedException)
            {
            }

            return new EventInvocationResponse(); // arbitrary expression here; should not be used by a client
        }

        private EventInvocationResponse InvokeSyncEvent(EventInvocationRequest eventInvocationRequest)
        {
            // The guard's scope is disposed only after deserialization, so it covers the whole
            // exchange.
            using (operationGuard.BeginOperation())
            {
                Grpc.EventInvocationRequest grpcEventInvocationRequest = serializer.SerializeEventInvocationRequest(eventInvocationRequest);

                Grpc.EventInvocationResponse grpcEventInvocationResponse;
                try
                {
                    grpcEventInvocationResponse = syncEventInvocationLogicalStream.PerformExchange(grpcEventInvocationRequest);
                }
                catch (StreamStoppedException)
                {
                    // On a stopped stream an empty gRPC response is deserialized instead of
                    // rethrowing, so the event raiser gets a response object rather than an
                    // exception.
                    grpcEventInvocationResponse = new Grpc.EventInvocationResponse();
                }

                return serializer.DeserializeEventInvocationResponse(grpcEventInvocationResponse);
            }
        }

        /// <summary>
        /// One pass of the processor's loop: read one registration request, handle it locally,
        /// write the answer. Handler failures never reach here, because
        /// PerformLocalEventRegistration catches them.
        /// </summary>
        private async System.Threading.Tasks.Task ProcessNextEventRegistrationRequestAsync(IContinuousTaskContext continuousTaskContext)
        {
            try
            {
                Grpc.EventRegistrationRequest eventRegistrationRequest = await this.eventRegistrationLogicalStream.ReadAsync();

                Grpc.EventRegistrationResponse eventRegistrationResponse =
                        this.PerformLocalEventRegistration(eventRegistrationRequest);

                await this.eventRegistrationLogicalStream.WriteAsync(eventRegistrationResponse);
            }
            catch (StreamStoppedException)
            {
                // A stopped stream is reported to the processor as cancellation rather than as a
                // stream error.
                throw new OperationCanceledException();
            }
        }

        private async System.Threading.Tasks.Task ProcessNextEventUnregistrationRequestAsync(IContinuousTaskContext continuousTaskContext)
        {
            try
            {
                Grpc.EventUnregistrationRequest eventUnregistrationRequest = await this.eventUnregistrationLogicalStream.ReadAsync();

                Grpc.EventUnregistrationResponse eventUnregistrationResponse =
                        this.PerformLocalEventUnregistration(eventUnregistrationRequest);

                await this.eventUnregistrationLogicalStream.WriteAsync(eventUnregistrationResponse);
            }
            catch (StreamStoppedException)
            {
                throw new OperationCanceledException();
            }
        }

        private Grpc.EventRegistrationResponse PerformLocalEventRegistration(Grpc.EventRegistrationRequest grpcEventRegistrationRequest)
        {
            Grpc.EventRegistrationResponse grpcEventRegistrationResponse;
            try
            {
                EventRegistrationRequest eventRegistrationRequest = serializer.DeserializeEventRegistrationRequest(grpcEventRegistrationRequest);

                // EventMode.Synchronous selects InvokeSyncEvent and every other mode gets
                // InvokeAsyncEvent, so the handler's callback waits for a response only for
                // synchronous events.
                EventRegistrationResponse eventRegistrationResponse =
                    (eventRegistrationRequest.EventMode == EventMode.Synchronous)
                        ? eventRegistrationHandler.Invoke(eventRegistrationRequest, InvokeSyncEvent)
                        : eventRegistrationHandler.Invoke(eventRegistrationRequest, InvokeAsyncEvent);

                grpcEventRegistrationResponse = serializer.SerializeEventRegistrationResponse(eventRegistrationResponse);
            }
            catch (Exception ex)
            {
                // Any failure, including deserialization or a null handler, becomes an error
                // reply. For example, an exception with message "bad id" yields "Cannot register
                // event. bad id" tagged with the full type name of InfrastructureException.
                Grpc.ErrorData grpcErrorData = new Grpc.ErrorData()
                {
                    ExceptionType = typeof(InfrastructureException).ToString(),
                    Message = $"Cannot register event. {ex.Message}"
                };

                grpcEventRegistrationResponse = new Grpc.EventRegistrationResponse()
                {
                    ErrorData = grpcErrorData
                };
            }

            // Set after both branches so that an error reply also carries the request's exchange
            // id for pairing.
            grpcEventRegistrationResponse.ExchangeId = grpcEventRegistrationRequest.ExchangeId;

            return grpcEventRegistrationResponse;
        }

        private Grpc.EventUnregistrationResponse PerformLocalEventUnregistration(Grpc.EventUnregistrationRequest grpcEventUnregistrationRequest)
        {
            Grpc.EventUnregistrationResponse grpcEventUnregistrationResponse;
            try
            {
                EventUnregistrationRequest eventUnregistrationRequest = serializer.DeserializeEventUnregistrationRequest(grpcEventUnregistrationRequest);

                EventUnregistrationResponse eventUnregistrationResponse = eventUnregistrationHandler.Invoke(eventUnregistrationRequest);

                grpcEventUnregistrationResponse = serializer.SerializeEventUnregistrationResponse(eventUnregistrationResponse);
            }
            catch (Exception ex)
            {
                // Same error shape as registration, with "Cannot unregister event." as the prefix.
                Grpc.ErrorData grpcErrorData = new Grpc.ErrorData()
                {
                    ExceptionType = typeof(InfrastructureException).ToString(),
                    Message = $"Cannot unregister event. {ex.Message}"
                };

                grpcEventUnregistrationResponse = new Grpc.EventUnregistrationResponse()
                {
                    ErrorData = grpcErrorData
                };
            }

            grpcEventUnregistrationResponse.ExchangeId = grpcEventUnregistrationRequest.ExchangeId;

            return grpcEventUnregistrationResponse;
        }
    }
}
