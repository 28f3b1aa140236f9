/*
 * Serves the reverse event channel of one session over four gRPC streams: registration,
 * unregistration, synchronous invocation and asynchronous invocation. Registration and
 * unregistration requests from the remote side are deserialised, passed to the handlers installed
 * through the two Register methods, and their results are serialised as replies. Each registration
 * receives a callback for later event invocations: synchronous ones go through syncEventProcessor
 * and block for the answer, while asynchronous ones go into a queue that a task on the stream
 * executor drains. Start opens the streams and must run before Stop, which uses the fields Start
 * sets.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using Nito.AsyncEx;
using Raldano.Exceptions.Infrastructure;
using Raldano.Rpc.Grpc;
using static Raldano.Rpc.Grpc.GenericReverseRpc;

namespace Raldano.Rpc
{
    internal class ReverseEventDispatcher
    {
        private readonly GenericReverseRpcClient reverseGrpcClient;
        private AsyncDuplexStreamingCall<Grpc.EventRegistrationResponse, Grpc.EventRegistrationRequest> grpcRegistrationStream;
        private AsyncDuplexStreamingCall<Grpc.EventUnregistrationResponse, Grpc.EventUnregistrationRequest> grpcUnregistrationStream;
        /// <summary>
        /// This is a client-streaming call: many requests are written to it, and the server sends
        /// one response only when the call ends, which CloseReverseAsyncEventInvocationStream waits
        /// for.
        /// </summary>
        private AsyncClientStreamingCall<Grpc.EventInvocationRequest, Grpc.EventStreamingResponse> grpcAsyncInvocationStream;
        private AsyncDuplexStreamingCall<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> grpcSyncInvocationStream;
        private AsyncDuplexStreamingCallProcessor<Grpc.EventRegistrationRequest, Grpc.EventRegistrationResponse> registrationProcessor;
        private AsyncDuplexStreamingCallProcessor<Grpc.EventUnregistrationRequest, Grpc.EventUnregistrationResponse> unregistrationProcessor;
        private AsyncDuplexStreamingEventProcessor syncEventProcessor;
        private EventRegistrationHandler eventRegistrationHandler;
        private EventUnregistrationHandler eventUnregistrationHandler;
        private StreamTaskExecutor grpcStreamTaskExecutor;
        /// <summary>
        /// Each Start creates a new source, and its token is passed to BeginEventInvocations, so
        /// Stop's Cancel aborts the asynchronous invocation call.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        private readonly Serializer serializer;
        private string sessionId;
        private readonly SequenceNumberGenerator streamIdGenerator;
        private readonly OperationGuard operationGuard;
        /// <summary>
        /// Decouples callers of InvokeAsyncEvent from the stream write: they enqueue and return,
        /// and ProcessAsyncInvocationRequests does the write later.
        /// </summary>
        private AsyncProducerConsumerQueue<Grpc.EventInvocationRequest> asyncInvocationRequests;

        
        
        
        public ReverseEventDispatcher(string sessionId, GenericReverseRpcClient reverseGrpcClient, StreamTaskExecutor grpcStreamTaskExecutor, SequenceNumberGenerator streamIdGenerator, OperationGuard operationGuard)
        {
            this.reverseGrpcClient = reverseGrpcClient;
            this.grpcStreamTaskExecutor = grpcStreamTaskExecutor;
            this.sessionId = sessionId;
            this.streamIdGenerator = streamIdGenerator;
            this.operationGuard = operationGuard;
            // PerformLocalEventRegistration and PerformLocalEventUnregistration are handed to
            // these processors as their request callbacks.
            registrationProcessor = new AsyncDuplexStreamingCallProcessor<Grpc.EventRegistrationRequest,Grpc.EventRegistrationResponse>(grpcStreamTaskExecutor, 1, PerformLocalEventRegistration, "RpcReverseEventRegistration");
            unregistrationProcessor = new AsyncDuplexStreamingCallProcessor<Grpc.EventUnregistrationRequest,Grpc.EventUnregistrationResponse>(grpcStreamTaskExecutor, 1, PerformLocalEventUnregistration, "RpcReverseEventUnregistration");
            syncEventProcessor = new AsyncDuplexStreamingEventProcessor(grpcStreamTaskExecutor);
            serializer = new Serializer();
            asyncInvocationRequests = new AsyncProducerConsumerQueue<Grpc.EventInvocationRequest>(); 
        }

        public void Start()
        {
            cancellationTokenSource = new CancellationTokenSource();
            // The registration and unregistration streams carry only the session id in their
            // metadata.
            var metaData = StreamHelper.ConstructMetadata(sessionId);
            grpcRegistrationStream = reverseGrpcClient.RegisterEvents(metaData);
            grpcUnregistrationStream = reverseGrpcClient.UnregisterEvents(metaData);
            // Each invocation stream also gets a fresh number drawn from the generator, which is
            // added to its metadata.
            metaData = StreamHelper.ConstructMetadata(sessionId, streamIdGenerator.GenerateSequenceNumber());
            grpcSyncInvocationStream = reverseGrpcClient.PerformEventInvocations(metaData);
            metaData = StreamHelper.ConstructMetadata(sessionId, streamIdGenerator.GenerateSequenceNumber());
            grpcAsyncInvocationStream = reverseGrpcClient.BeginEventInvocations(metaData, cancellationToken: cancellationTokenSource.Token);
            grpcStreamTaskExecutor.Add(ProcessAsyncInvocationRequests);
            registrationProcessor.Start(grpcRegistrationStream);
            unregistrationProcessor.Start(grpcUnregistrationStream);
            syncEventProcessor.Start(grpcSyncInvocationStream);
        }

        public void Stop()
        {
            // Cancelling comes first, so the token aborts the asynchronous invocation call before
            // the processors are stopped and the streams are closed.
            cancellationTokenSource.Cancel();
            registrationProcessor.Stop();
            unregistrationProcessor.Stop();
            syncEventProcessor.Stop();
            CloseReverseAsyncEventInvocationStream();
            CloseReverseSyncEventInvocationStream();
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
        /// Blocks until the call's single response arrives or the call fails; an RpcException is
        /// swallowed only when StreamHelper recognises it as a known stop, and any other error
        /// propagates out of Stop.
        /// </summary>
        private void CloseReverseAsyncEventInvocationStream()
        {
            try
            {
                grpcAsyncInvocationStream.ResponseAsync.GetAwaiter().GetResult();
            }
            catch (RpcException exc) when (StreamHelper.IsKnownStreamStopException(exc))
            {
                // Nothing special to do here
            }
        }

        /// <summary>
        /// Completes only the request side of the synchronous duplex call and waits for that; a
        /// known-stop RpcException or a TaskCanceledException is tolerated.
        /// </summary>
        private void CloseReverseSyncEventInvocationStream()
        {
            try
            {
                grpcSyncInvocationStream.RequestStream.CompleteAsync().GetAwaiter().GetResult();
            }
            catch (RpcException exc) when (StreamHelper.IsKnownStreamStopException(exc))
            {
                // Nothing special to do here
            }
            catch (TaskCanceledException)
            {
                // Nothing special to do here
            }
        }

        /// <summary>
        /// Serialises, enqueues and returns an empty response at once, so whoever raised the event
        /// never learns whether the send succeeded.
        /// </summary>
        private EventInvocationResponse InvokeAsyncEvent(EventInvocationRequest eventInvocationRequest)
        {
            var grpcRequest = serializer.SerializeEventInvocationRequest(eventInvocationRequest);
            asyncInvocationRequests.Enqueue(grpcRequest);
            return new EventInvocationResponse();
        }
        
        /// <summary>
        /// Blocks the caller until syncEventProcessor returns the remote answer; the operation
        /// guard is held for the whole exchange, including deserialisation.
        /// </summary>
        private EventInvocationResponse InvokeSyncEvent(EventInvocationRequest eventInvocationRequest)
        {
            using (operationGuard.BeginOperation())
            {
                var grpcRequest = serializer.SerializeEventInvocationRequest(eventInvocationRequest);
                Grpc.EventInvocationResponse grpcResponse;
                try
                {
                    grpcResponse = syncEventProcessor.InvokeSynchronously(grpcRequest);
                }
                catch (Exception exc)
                {
                    // A failure of any type is rethrown as InfrastructureException carrying the
                    // original message text.
                    throw new InfrastructureException("Synchronous event invocation failed. " + exc.Message);
                }
                return serializer.DeserializeEventInvocationResponse(grpcResponse);
            }
        }

        /// <summary>
        /// One call moves at most one request: it awaits the next queued request with the
        /// executor's token, then writes it to the async stream, and an InvalidOperationException
        /// from either step ends the call quietly.
        /// </summary>
        private async Task ProcessAsyncInvocationRequests(CancellationToken cancellationToken)
        {
            try
            {
                var request = await asyncInvocationRequests.DequeueAsync(cancellationToken);
                await grpcAsyncInvocationStream.RequestStream.WriteAsync(request);
            }
            catch(InvalidOperationException)
            {
                // NOP
            }
        }
        
        /// <summary>
        /// Any exception while deserialising, calling eventRegistrationHandler (including when none
        /// was registered) or serialising becomes an error reply instead of reaching the processor.
        /// </summary>
        private Grpc.EventRegistrationResponse PerformLocalEventRegistration(Grpc.EventRegistrationRequest grpcEventRegistrationRequest)
        {
            Grpc.EventRegistrationResponse grpcEventRegistrationResponse;
            try
            {
                var eventRegistrationRequest = serializer.DeserializeEventRegistrationRequest(grpcEventRegistrationRequest);
                // The request's mode fixes which callback the registration keeps: Synchronous gets
                // InvokeSyncEvent, and every other mode gets InvokeAsyncEvent.
                var eventRegistrationResponse = eventRegistrationRequest.EventMode == EventMode.Synchronous ? 
                    eventRegistrationHandler(eventRegistrationRequest, InvokeSyncEvent) : 
                    eventRegistrationHandler(eventRegistrationRequest, InvokeAsyncEvent);
                grpcEventRegistrationResponse = serializer.SerializeEventRegistrationResponse(eventRegistrationResponse);
            }
            catch (Exception exc)
            {
                // The error always names InfrastructureException as its type, whatever was thrown,
                // and prefixes the original message.
                var errorData = new Grpc.ErrorData
                {
                    ExceptionType = typeof(InfrastructureException).FullName,
                    Message = "Event registration failed: " + exc.Message
                };
                grpcEventRegistrationResponse = new Grpc.EventRegistrationResponse{ ErrorData = errorData };
            }
            // The exchange id is copied on both the success path and the error path, so every
            // reply carries the exchange id of the request it answers.
            grpcEventRegistrationResponse.ExchangeId = grpcEventRegistrationRequest.ExchangeId;
            return grpcEventRegistrationResponse;
        }
        
        /// <summary>
        /// Works like PerformLocalEventRegistration: handler failures, serialisation failures and a
        /// missing handler all become an error reply typed as InfrastructureException, and the
        /// exchange id is copied in every case.
        /// </summary>
        private Grpc.EventUnregistrationResponse PerformLocalEventUnregistration(Grpc.EventUnregistrationRequest grpcEventUnregistrationRequest)
        {
            Grpc.EventUnregistrationResponse grpcEventUnregistrationResponse;
            try
            {
                var eventUnregistrationRequest = serializer.DeserializeEventUnregistrationRequest(grpcEventUnregistrationRequest);
                var eventUnregistrationResponse = eventUnregistrationHandler(eventUnregistrationRequest);
                grpcEventUnregistrationResponse = serializer.SerializeEventUnregistrationResponse(eventUnregistrationResponse);
            }
            catch (Exception exc)
            {
                var errorData = new Grpc.ErrorData
                {
                    ExceptionType = typeof(InfrastructureException).FullName,
                    Message = "Event unregistration failed: " + exc.Message
                };
                grpcEventUnregistrationResponse = new Grpc.EventUnregistrationResponse{ ErrorData = errorData };
            }
            grpcEventUnregistrationResponse.ExchangeId = grpcEventUnregistrationRequest.ExchangeId;
            return grpcEventUnregistrationResponse;
        }

    }
}
