/*
 * Carries service-to-client RPCs for every session over one gRPC reverse service.
 * GetOrCreateChannel hands out one ReverseChannel per session id, and those channels call back
 * into PerformCall, DestroyObject, RegisterEvent and UnregisterEvent here, which serialize the
 * request, pass it to the matching ReverseRequestResponseStreamProcessor and deserialize the
 * reply. Event invocations travel the other way: the nested gRPC service reads them from peer
 * streams into two queues drained by background threads that call the shared
 * ReverseChannelEventManager. Per-session cancellation tokens are created on demand for the
 * processors and cancelled by DisconnectAndRemoveChannel; Disconnect stops the event threads and
 * the destruction gear.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using Nito.AsyncEx;
using Raldano.Exceptions.Infrastructure;
using Raldano.Rpc.Grpc;

namespace Raldano.Rpc
{
	/// <summary>
	/// Serves as a side-aware singleton in order to aggregate/dispatch all incoming connections to the client side
	/// via a single grpc gateway into multiple channels.
	/// </summary>
	/// <remarks>
	/// IMPORTANT: This class needs to be HERMETIC and must NOT leak any references to outer code, because it lives
	/// for the lifetime of Raldano and may be used by depracated code which may not be able to be freed anymore (e.g. form owned messages)!
	/// </remarks>
	internal class ReverseChannelAggregator
	{
		/// <summary>
		/// gRPC server side of the reverse protocol. The four request/response methods only hand
		/// their streams to the matching processor. The two event methods feed invocation messages
		/// from peers into queues, which two background threads started in the constructor drain
		/// until StopEventProcessing.
		/// </summary>
		private class GrpcGenericReverseRpcService : GenericReverseRpc.GenericReverseRpcBase
		{
			private ReverseRequestResponseStreamProcessor<global::Raldano.Rpc.Grpc.CallRequest, global::Raldano.Rpc.Grpc.CallResponse> performCallProcessor;
			private ReverseRequestResponseStreamProcessor<global::Raldano.Rpc.Grpc.ObjectDestructionRequest, global::Raldano.Rpc.Grpc.ObjectDestructionResponse> destroyObjectProcessor;
			private ReverseRequestResponseStreamProcessor<global::Raldano.Rpc.Grpc.EventRegistrationRequest, global::Raldano.Rpc.Grpc.EventRegistrationResponse> registerEventProcessor;
			private ReverseRequestResponseStreamProcessor<global::Raldano.Rpc.Grpc.EventUnregistrationRequest, global::Raldano.Rpc.Grpc.EventUnregistrationResponse> unregisterEventProcessor;
			private ReverseChannelEventManager eventManager;
			private Serializer serializer;
			private Thread asyncEventInvocationThread;
			private Thread syncEventInvocationThread;
			/// <summary>
			/// Unbounded queues between the gRPC stream readers and the worker threads; each sync
			/// item keeps the stream its reply must go to.
			/// </summary>
			private AsyncCollection<global::Raldano.Rpc.Grpc.EventInvocationRequest> asyncEventInvocationQueue;
			private AsyncCollection<SyncEventInvocationItem> syncEventInvocationQueue;
			/// <summary>
			/// Shared by the event stream reads and queue operations; StopEventProcessing cancels
			/// it.
			/// </summary>
			private CancellationTokenSource cancellationTokenSource;

			public GrpcGenericReverseRpcService(ReverseRequestResponseStreamProcessor<global::Raldano.Rpc.Grpc.CallRequest, global::Raldano.Rpc.Grpc.CallResponse> performCallProcessor,
				ReverseRequestResponseStreamProcessor<global::Raldano.Rpc.Grpc.ObjectDestructionRequest, global::Raldano.Rpc.Grpc.ObjectDestructionResponse> destroyObjectProcessor,
				ReverseRequestResponseStreamProcessor<global::Raldano.Rpc.Grpc.EventRegistrationRequest, global::Raldano.Rpc.Grpc.EventRegistrationResponse> registerEventProcessor,
				ReverseRequestResponseStreamProcessor<global::Raldano.Rpc.Grpc.EventUnregistrationRequest, global::Raldano.Rpc.Grpc.EventUnregistrationResponse> unregisterEventProcessor,
				ReverseChannelEventManager eventManager, Serializer serializer)
			{
				this.performCallProcessor = performCallProcessor;
				this.destroyObjectProcessor = destroyObjectProcessor;
				this.registerEventProcessor = registerEventProcessor;
				this.unregisterEventProcessor = unregisterEventProcessor;
				this.eventManager = eventManager;
				this.serializer = serializer;
				asyncEventInvocationQueue = new AsyncCollection<global::Raldano.Rpc.Grpc.EventInvocationRequest>();
				syncEventInvocationQueue = new AsyncCollection<SyncEventInvocationItem>();
				cancellationTokenSource = new CancellationTokenSource();

				// Background threads, so they do not keep the process alive if StopEventProcessing
				// is never called.
				asyncEventInvocationThread = new Thread(PerformAsyncEventInvocations);
				asyncEventInvocationThread.Name = "Service ReverseChannelAggregator RpcAsyncEventInvocationThread";
				asyncEventInvocationThread.IsBackground = true;
				asyncEventInvocationThread.Start();

				syncEventInvocationThread = new Thread(PerformSyncEventInvocations);
				syncEventInvocationThread.Name = "Service ReverseChannelAggregator RpcSyncEventInvocationThread";
				syncEventInvocationThread.IsBackground = true;
				syncEventInvocationThread.Start();
			}

			/// <summary>
			/// Completing both queues makes each worker's TakeAsync throw InvalidOperationException
			/// once its queue is empty, which the worker loop treats as the exit signal. Cancelling
			/// the token ends the MoveNext loops of open event streams. The Joins then block the
			/// caller until both workers have returned.
			/// </summary>
			public void StopEventProcessing()
			{
				asyncEventInvocationQueue.CompleteAdding();
				syncEventInvocationQueue.CompleteAdding();
				cancellationTokenSource.Cancel();

				asyncEventInvocationThread.Join();
				syncEventInvocationThread.Join();
			}

			/// <summary>
			/// Each call hands its streams to the processor; the gRPC call stays open until the
			/// returned task completes.
			/// </summary>
			public override Task PerformCalls(IAsyncStreamReader<global::Raldano.Rpc.Grpc.CallResponse> responseStream, IServerStreamWriter<global::Raldano.Rpc.Grpc.CallRequest> requestStream, ServerCallContext context)
			{
				return performCallProcessor.RunAsync(responseStream, requestStream, context);
			}

			public override Task DestroyObjects(IAsyncStreamReader<global::Raldano.Rpc.Grpc.ObjectDestructionResponse> responseStream, IServerStreamWriter<global::Raldano.Rpc.Grpc.ObjectDestructionRequest> requestStream, ServerCallContext context)
			{
				return destroyObjectProcessor.RunAsync(responseStream, requestStream, context);
			}

			public override Task RegisterEvents(IAsyncStreamReader<global::Raldano.Rpc.Grpc.EventRegistrationResponse> responseStream, IServerStreamWriter<global::Raldano.Rpc.Grpc.EventRegistrationRequest> requestStream, ServerCallContext context)
			{
				return registerEventProcessor.RunAsync(responseStream, requestStream, context);
			}

			public override Task UnregisterEvents(IAsyncStreamReader<global::Raldano.Rpc.Grpc.EventUnregistrationResponse> responseStream, IServerStreamWriter<global::Raldano.Rpc.Grpc.EventUnregistrationRequest> requestStream, ServerCallContext context)
			{
				return unregisterEventProcessor.RunAsync(responseStream, requestStream, context);
			}

			/// <summary>
			/// Handles a stream of fire-and-forget invocations. The stream is registered with the
			/// event manager under the session and stream ids from the request headers, each
			/// message is queued for the async worker, and the stream is unregistered however the
			/// loop ends. Cancellation and stream closure are reported as Cancelled and anything
			/// else as Unknown; a normal end of the input stream returns an empty response.
			/// </summary>
			public override async Task<global::Raldano.Rpc.Grpc.EventStreamingResponse> BeginEventInvocations(IAsyncStreamReader<global::Raldano.Rpc.Grpc.EventInvocationRequest> requestStream, ServerCallContext context)
			{
				var sessionId = StreamHelper.ExtractSessionIdFromMetadata(context.RequestHeaders);
				var streamId = StreamHelper.ExtractEventStreamIdFromMetadata(context.RequestHeaders);
				eventManager.RegisterEventStream(sessionId, streamId, EventMode.Asynchronous);
				try
				{
					// Reading with the service-wide token lets StopEventProcessing end every open
					// event stream at once.
					while (await requestStream.MoveNext(cancellationTokenSource.Token))
					{
						var grpcEventInvocationRequest = requestStream.Current;
						await asyncEventInvocationQueue.AddAsync(grpcEventInvocationRequest);
					}
				}
				catch (OperationCanceledException)
				{ throw new RpcException(new Status(StatusCode.Cancelled, "Stream has been closed from service side.")); }
				catch (Grpc.EventStreamClosedException)
				{ throw new RpcException(new Status(StatusCode.Cancelled, "Stream has been closed from client side.")); }
				catch (RpcException rpcException) when (rpcException.StatusCode == StatusCode.Cancelled)
				{ throw new RpcException(new Status(StatusCode.Cancelled, rpcException.Message)); }
				catch (Exception exception)
				{ throw new RpcException(new Status(StatusCode.Unknown, exception.Message)); }
				finally
				{ eventManager.UnregisterEventStream(sessionId, streamId, EventMode.Asynchronous); }

				return new global::Raldano.Rpc.Grpc.EventStreamingResponse();
			}

			/// <summary>
			/// Uses the same registration and exception mapping as BeginEventInvocations, but each
			/// message is paired with this call's response stream so the sync worker can write the
			/// reply back. The call ends without a response message once the input stream ends.
			/// </summary>
			public override async Task PerformEventInvocations(IAsyncStreamReader<global::Raldano.Rpc.Grpc.EventInvocationRequest> requestStream, IServerStreamWriter<global::Raldano.Rpc.Grpc.EventInvocationResponse> responseStream, ServerCallContext context)
			{
				var sessionId = StreamHelper.ExtractSessionIdFromMetadata(context.RequestHeaders);
				var streamId = StreamHelper.ExtractEventStreamIdFromMetadata(context.RequestHeaders);
				eventManager.RegisterEventStream(sessionId, streamId, EventMode.Synchronous);
				try
				{
					while (await requestStream.MoveNext(cancellationTokenSource.Token))
					{
						var grpcEventInvocationRequest = requestStream.Current;
						await syncEventInvocationQueue.AddAsync(new SyncEventInvocationItem { Request = grpcEventInvocationRequest, ResponseStream = responseStream }, cancellationTokenSource.Token);
					}
				}
				catch (OperationCanceledException)
				{ throw new RpcException(new Status(StatusCode.Cancelled, "Stream has been closed from service side.")); }
				catch (Grpc.EventStreamClosedException)
				{ throw new RpcException(new Status(StatusCode.Cancelled, "Stream has been closed from client side.")); }
				catch (RpcException rpcException) when(rpcException.StatusCode == StatusCode.Cancelled)
				{ throw new RpcException(new Status(StatusCode.Cancelled, rpcException.Message)); }
				catch (Exception exception)
				{ throw new RpcException(new Status(StatusCode.Unknown, exception.Message)); }
				finally
				{ eventManager.UnregisterEventStream(sessionId, streamId, EventMode.Synchronous); }
			}

			/// <summary>
			/// Worker loop for async invocations. Messages that fail to deserialize are dropped and
			/// exceptions from the invoked handlers are swallowed, so a bad message or a failing
			/// handler does not stop the loop.
			/// </summary>
			private void PerformAsyncEventInvocations()
			{
				while (true)
				{
					EventInvocationRequest eventInvocationRequest;

					// Only the take can reach the outer InvalidOperationException handler, because
					// deserialization errors are caught inside; that handler is the loop's exit
					// once the queue is completed and empty.
					try
					{
						// Blocking, but cancellable read
						var grpcEventInvocationRequest = asyncEventInvocationQueue.TakeAsync(cancellationTokenSource.Token).GetAwaiter().GetResult();

						try
						{
							eventInvocationRequest = serializer.DeserializeEventInvocationRequest(grpcEventInvocationRequest);
						}
						catch (Exception)
						{
							// Throw away reply, there is no one who could react since it is called asynchronously anyway
							continue;
						}
					}
					catch (InvalidOperationException)
					{ break; }

					// Exceptions from the invoked event are discarded, there is no one who could react.
					try
					{ eventManager.InvokeAsyncEvent(eventInvocationRequest); }
					catch (Exception) { }
				}
			}

			/// <summary>
			/// Pairs a request with the response stream of the call that delivered it, letting one
			/// thread serve all synchronous streams.
			/// </summary>
			class SyncEventInvocationItem
			{
				public global::Raldano.Rpc.Grpc.EventInvocationRequest Request { get; set; }
				public IServerStreamWriter<global::Raldano.Rpc.Grpc.EventInvocationResponse> ResponseStream { get; set; }
			}

			/// <summary>
			/// Single worker for sync invocations, so they run one at a time in arrival order
			/// across all sessions, and a slow handler holds up the rest. Each taken item leads to
			/// one write attempt: the handler's response, or an error response if deserialization,
			/// invocation or serialization fails.
			/// </summary>
			private void PerformSyncEventInvocations()
			{
				while (true)
				{
					EventInvocationRequest eventInvocationRequest = null;
					// Created up front so the deserialization-failure and invocation-failure paths
					// have a response to fill in; a successful invocation replaces it.
					EventInvocationResponse eventInvocationResponse = new EventInvocationResponse();
					SyncEventInvocationItem syncEventInvocationItem;
					global::Raldano.Rpc.Grpc.EventInvocationResponse grpcEventInvocationResponse;
					try
					{
						// Blocking, but cancellable read
						syncEventInvocationItem = syncEventInvocationQueue.TakeAsync(cancellationTokenSource.Token).GetAwaiter().GetResult();
					}
					catch (InvalidOperationException)
					{ break; }

					var grpcEventInvocationRequest = syncEventInvocationItem.Request;

					try
					{
						eventInvocationRequest = serializer.DeserializeEventInvocationRequest(grpcEventInvocationRequest);
					}
					catch (Exception exception)
					{
						// The request could not be deserialized, so its id is read from the raw
						// gRPC message; eventInvocationRequest stays null and the invocation is
						// skipped.
						eventInvocationResponse.EventInvocationId = (int)grpcEventInvocationRequest.EventInvocationId;
						eventInvocationResponse.ErrorData = new ErrorData { Message = "Failed to deserialize reverse event invocation request. " + exception.Message, ExceptionType = "Raldano.Exceptions.Infrastructure.InfrastructureException" };
					}

					if (eventInvocationRequest != null)
					{
						try
						{
							eventInvocationResponse = eventManager.InvokeSyncEvent(eventInvocationRequest);
						}
						catch (Exception exception)
						{
							// Invoked code may throw an exception like without and RPC gap inbetween for the client developer
							var newErrorData = new ErrorData { Message = "Synchronous event invocation failed. " + exception.Message, ExceptionType = "Raldano.Exceptions.Infrastructure.InfrastructureException" };
							eventInvocationResponse.ErrorData = newErrorData;
						}

						// Set after the invocation so the reply carries the request's id even when
						// neither the handler's response nor the error path set it.
						eventInvocationResponse.EventInvocationId = eventInvocationRequest.EventInvocationId;
					}

					grpcEventInvocationResponse = null;
					try
					{
						grpcEventInvocationResponse = serializer.SerializeEventInvocationResponse(eventInvocationResponse);
					}
					catch (Exception exception)
					{
						// This fallback is built directly as a gRPC message because the serializer
						// just failed; only its error data is set.
						grpcEventInvocationResponse = new global::Raldano.Rpc.Grpc.EventInvocationResponse {
							ErrorData = new global::Raldano.Rpc.Grpc.ErrorData { Message = "Failed to serialize reverse event invocation response. " + exception.Message, ExceptionType = "Raldano.Exceptions.Infrastructure.InfrastructureException" }
						};
					}

					/* grpcEventInvocationResponse is always not null here: either normal response or error response has been generated */
					try
					{ syncEventInvocationItem.ResponseStream.WriteAsync(grpcEventInvocationResponse).GetAwaiter().GetResult(); }
					catch (RpcException) { /* RPC errors while writing the response are not handled */ }
				}
			}
		}

		private GrpcGenericReverseRpcService reverseRpcService;
		/// <summary>
		/// Channels by session id, guarded by reverseChannelsLock; one channel per session until
		/// DisconnectAndRemoveChannel drops it.
		/// </summary>
		private Dictionary<string, IChannel> reverseChannels;
		private object reverseChannelsLock;
		private Serializer serializer;
		private ReverseChannelEventManager eventManager;
		private ReverseRequestResponseStreamProcessor<global::Raldano.Rpc.Grpc.CallRequest, global::Raldano.Rpc.Grpc.CallResponse> performCallProcessor;
		private ReverseRequestResponseStreamProcessor<global::Raldano.Rpc.Grpc.ObjectDestructionRequest, global::Raldano.Rpc.Grpc.ObjectDestructionResponse> destroyObjectProcessor;
		private ReverseRequestResponseStreamProcessor<global::Raldano.Rpc.Grpc.EventRegistrationRequest, global::Raldano.Rpc.Grpc.EventRegistrationResponse> registerEventProcessor;
		private ReverseRequestResponseStreamProcessor<global::Raldano.Rpc.Grpc.EventUnregistrationRequest, global::Raldano.Rpc.Grpc.EventUnregistrationResponse> unregisterEventProcessor;
		/// <summary>
		/// Per-session cancellation sources handed out to the processors, created on demand and
		/// guarded by cancellationTokensGuard; each is removed and cancelled when its session's
		/// channel is disconnected.
		/// </summary>
		private Dictionary<string, CancellationTokenSource> cancellationTokenSources;
		private object cancellationTokensGuard;

		// Thread-safe queue of object destruction requests (client -> server), accessed by
		// client user code for sending and the background thread for receiving
		private readonly ConcurrentQueue<ObjectDestructionRequest> objectDestructionRequests;

		// Gear instance (running on a background thread) delivering dequeued object destruction requests from client to service
		private Gear objectDestructionGear;

		/// <summary>
		/// Order matters: the serializer, event manager and processors must exist before the nested
		/// gRPC service is built, because that service keeps the same instances. Each processor
		/// gets its method name, a per-session cancellation token lookup and a function that reads
		/// the exchange id from a response; for example, a CallResponse with ExchangeId 7 yields 7.
		/// </summary>
		public ReverseChannelAggregator()
		{
			reverseChannels = new Dictionary<string, IChannel>();
			reverseChannelsLock = new object();
			serializer = new Serializer();
			eventManager = new ReverseChannelEventManager();
			performCallProcessor = new ReverseRequestResponseStreamProcessor<global::Raldano.Rpc.Grpc.CallRequest, global::Raldano.Rpc.Grpc.CallResponse>("PerformCalls",
				(sessionId) => GetCancellationToken(sessionId),
				(response) => (int)response.ExchangeId);
			destroyObjectProcessor = new ReverseRequestResponseStreamProcessor<global::Raldano.Rpc.Grpc.ObjectDestructionRequest, global::Raldano.Rpc.Grpc.ObjectDestructionResponse>("DestroyObjects",
				(sessionId) => GetCancellationToken(sessionId),
				(response) => (int)response.ExchangeId);
			registerEventProcessor = new ReverseRequestResponseStreamProcessor<global::Raldano.Rpc.Grpc.EventRegistrationRequest, global::Raldano.Rpc.Grpc.EventRegistrationResponse>("RegisterEvents",
				(sessionId) => GetCancellationToken(sessionId),
				(response) => (int)response.ExchangeId);
			unregisterEventProcessor = new ReverseRequestResponseStreamProcessor<global::Raldano.Rpc.Grpc.EventUnregistrationRequest, global::Raldano.Rpc.Grpc.EventUnregistrationResponse>("UnregisterEvents",
				(sessionId) => GetCancellationToken(sessionId),
				(response) => (int)response.ExchangeId);

			// The destruction gear's thread starts here; only Disconnect stops it.
			objectDestructionRequests = new ConcurrentQueue<ObjectDestructionRequest>();
			objectDestructionGear = new Gear(delegate { DispatchObjectDestructionRequest(); }, () => !objectDestructionRequests.IsEmpty);
			objectDestructionGear.ThreadName = "ReverseChannelAggregator RpcObjectDestructionThread";
			objectDestructionGear.Start();

			cancellationTokenSources = new Dictionary<string, CancellationTokenSource>();
			cancellationTokensGuard = new object();
			// Built last; its constructor starts the two event worker threads.
			reverseRpcService = new GrpcGenericReverseRpcService(performCallProcessor, destroyObjectProcessor, registerEventProcessor, unregisterEventProcessor, eventManager, serializer);
		}

		/// <summary>
		/// The gRPC service implementation to bind to a server, typed as the generated base so the
		/// nested class stays private.
		/// </summary>
		public GenericReverseRpc.GenericReverseRpcBase GenericReverseRpcService
		{
			get { return reverseRpcService; }
		}

		/// <summary>
		/// Stops the event workers first, blocking until both have returned, and then stops the
		/// destruction gear.
		/// </summary>
		public void Disconnect()
		{
			reverseRpcService.StopEventProcessing();
			objectDestructionGear.Stop();
		}

		/// <summary>
		/// Serializes the request, executes it through the DestroyObjects processor with the
		/// request's session and exchange ids, and deserializes the reply. Serializer failures on
		/// either side become InfrastructureException with the original message appended, while
		/// exceptions from Execute propagate unchanged.
		/// </summary>
		public ObjectDestructionResponse DestroyObject(ObjectDestructionRequest request)
		{
			global::Raldano.Rpc.Grpc.ObjectDestructionRequest grpcObjectDestructionRequest;

			try
			{
				grpcObjectDestructionRequest = serializer.SerializeObjectDestructionRequest(request);
			}
			catch (Exception exception)
			{
				throw new InfrastructureException("Failed to serialize reverse object destruction request. " + exception.Message);
			}

			var grpcObjectDestructionResponse = destroyObjectProcessor.Execute(grpcObjectDestructionRequest, request.SessionId, request.ExchangeId);

			try
			{
				return serializer.DeserializeObjectDestructionResponse(grpcObjectDestructionResponse);
			}
			catch (Exception exception)
			{
				throw new InfrastructureException("Failed to deserialize reverse call response. " + exception.Message);
			}
		}

		/// <summary>
		/// Only queues the request. Its ids must already be stamped, as ReverseChannel does,
		/// because the dispatcher sends it as is. The pulse after enqueuing wakes a thread waiting
		/// on the gear's StateLock, and by then the queue is already non-empty.
		/// </summary>
		public void EnqueueObjectDestructionRequest(ObjectDestructionRequest objectDestructionRequest)
		{
			objectDestructionRequests.Enqueue(objectDestructionRequest);
			lock (objectDestructionGear.StateLock)
				Monitor.Pulse(objectDestructionGear.StateLock);
		}

		/// <summary>
		/// Follows the same serialize, execute and deserialize pattern as DestroyObject, using the
		/// PerformCalls processor.
		/// </summary>
		public CallResponse PerformCall(CallRequest callRequest)
		{
			global::Raldano.Rpc.Grpc.CallRequest grpcCallRequest;

			try
			{
				grpcCallRequest = serializer.SerializeCallRequest(callRequest);
			}
			catch (Exception exception)
			{
				throw new InfrastructureException("Failed to serialize reverse call request. " + exception.Message);
			}

			var grpcCallResponse = performCallProcessor.Execute(grpcCallRequest, callRequest.SessionId, callRequest.ExchangeId);

			try
			{
				return serializer.DeserializeCallResponse(grpcCallResponse);
			}
			catch (Exception exception)
			{
				throw new InfrastructureException("Failed to deserialize reverse call response. " + exception.Message);
			}
		}

		/// <summary>
		/// The event stream id for the session and event mode is stamped on the request before
		/// serialization, so it travels with it. The handler is stored locally only when the peer's
		/// response has no ErrorData, so a rejected registration leaves nothing behind under the
		/// returned registration id.
		/// </summary>
		public EventRegistrationResponse RegisterEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler eventInvocationHandler)
		{
			var eventStreamId = eventManager.GetEventStreamId(eventRegistrationRequest.SessionId, eventRegistrationRequest.EventMode);
			eventRegistrationRequest.EventStreamId = eventStreamId;
			global::Raldano.Rpc.Grpc.EventRegistrationRequest grpcEventRegistrationRequest;

			try
			{
				grpcEventRegistrationRequest = serializer.SerializeEventRegistrationRequest(eventRegistrationRequest);
			}
			catch (Exception exception)
			{
				throw new InfrastructureException("Failed to serialize reverse event registration request. " + exception.Message);
			}

			var grpcEventRegistrationResponse = registerEventProcessor.Execute(grpcEventRegistrationRequest, eventRegistrationRequest.SessionId, eventRegistrationRequest.ExchangeId);

			EventRegistrationResponse eventRegistrationResponse;

			try
			{
				eventRegistrationResponse = serializer.DeserializeEventRegistrationResponse(grpcEventRegistrationResponse);
			}
			catch (Exception exception)
			{
				throw new InfrastructureException("Failed to deserialize reverse event registration response. " + exception.Message);
			}

			if (eventRegistrationResponse.ErrorData == null)
				eventManager.RegisterEvent(eventRegistrationRequest, eventRegistrationResponse.EventRegistrationId, eventInvocationHandler);

			return eventRegistrationResponse;
		}

		/// <summary>
		/// The local registration is removed first, and this yields the session id used to route
		/// the request, since ReverseChannel does not stamp one. If serialization or the remote
		/// call then fails, the local handler is already gone.
		/// </summary>
		public EventUnregistrationResponse UnregisterEvent(EventUnregistrationRequest eventUnregistrationRequest)
		{
			var sessionId = eventManager.UnregisterEvent(eventUnregistrationRequest);
			global::Raldano.Rpc.Grpc.EventUnregistrationRequest grpcEventUnregistrationRequest;

			try
			{
				grpcEventUnregistrationRequest = serializer.SerializeEventUnregistrationRequest(eventUnregistrationRequest);
			}
			catch (Exception exception)
			{
				throw new InfrastructureException("Failed to serialize reverse event unregistration request. " + exception.Message);
			}

			// Created event registration request has additionally been tagged with client session id to allow service side middleware to perform operations on a per-client basis.
			var grpcEventUnregistrationResponse = unregisterEventProcessor.Execute(grpcEventUnregistrationRequest, sessionId, eventUnregistrationRequest.ExchangeId);
			try
			{
				return serializer.DeserializeEventUnregistrationResponse(grpcEventUnregistrationResponse);
			}
			catch (Exception exception)
			{
				throw new InfrastructureException("Failed to deserialize reverse event registration response. " + exception.Message);
			}
		}

		/// <summary>
		/// Returns the cached channel for the session if one exists; the operationGuard argument is
		/// then ignored, and the existing channel keeps the guard it was created with.
		/// </summary>
		public IChannel GetOrCreateChannel(string sessionId, OperationGuard operationGuard)
		{
			lock (reverseChannelsLock)
			{
				IChannel reverseChannel;
				if (reverseChannels.TryGetValue(sessionId, out reverseChannel))
					return reverseChannel;

				reverseChannel = new ReverseChannel(sessionId, this, operationGuard);
				reverseChannels[sessionId] = reverseChannel;
				return reverseChannel;
			}
		}

		/// <summary>
		/// The channel is removed under its lock but disconnected outside it. The session's
		/// cancellation source is likewise removed under its lock and cancelled afterwards, so
		/// callbacks registered on the token run without the lock held. If no token was ever
		/// requested for the session, the method returns right after the disconnect.
		/// </summary>
		public void DisconnectAndRemoveChannel(string sessionId)
		{
			IChannel reverseChannel = null;
			lock (reverseChannelsLock)
			{
				if (reverseChannels.TryGetValue(sessionId, out reverseChannel))
					reverseChannels.Remove(sessionId);
			}
			if (reverseChannel != null)
				reverseChannel.Disconnect();
			CancellationTokenSource cancellationTokenSource;

			lock (cancellationTokensGuard)
			{
				if (!cancellationTokenSources.TryGetValue(sessionId, out cancellationTokenSource))
					return;

				cancellationTokenSources.Remove(sessionId);
			}
			cancellationTokenSource.Cancel();
		}

		/// <summary>
		/// Creates the source on the first request for each session. After
		/// DisconnectAndRemoveChannel("A") cancels and removes A's source, the next call for "A"
		/// creates a fresh, uncancelled one.
		/// </summary>
		private CancellationToken GetCancellationToken(string sessionId)
		{
			CancellationToken cancellationToken;
			lock (cancellationTokensGuard)
			{
				CancellationTokenSource cancellationTokenSource;
				if (!cancellationTokenSources.TryGetValue(sessionId, out cancellationTokenSource))
				{
					cancellationTokenSource = new CancellationTokenSource();
					cancellationTokenSources[sessionId] = cancellationTokenSource;
				}
				cancellationToken = cancellationTokenSource.Token;
			}
			return cancellationToken;
		}

		// Gets enqueued object destruction requests from queue and invokes respective handler for each dequeued item.
		private void DispatchObjectDestructionRequest()
		{
			ObjectDestructionRequest objectDestructionRequest;

			// Handles at most one request per invocation; the gear is constructed with a predicate
			// that checks the queue is non-empty. DestroyObject blocks until the processor returns
			// a reply or throws.
			if (objectDestructionRequests.TryDequeue(out objectDestructionRequest))
			{
				try
				{
					DestroyObject(objectDestructionRequest);
				}
				catch (Exception)
				{
					// Can be ignored, because object will be destroyed on server side anyway after gRPC timeout
				}
			}
		}
	}
}
