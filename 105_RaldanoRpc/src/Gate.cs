/*
 * Hosts a gRPC server that forwards session, object, call and event requests to one attached
 * service, and keeps session, event stream and event registration state in shared concurrent
 * dictionaries. Callers attach the service and add listening addresses, at least one of them
 * loopback capable, before Start, which builds the request handlers, starts the cleanup gear,
 * binds the server and connects a loopback channel. Operations that belong to a session take a
 * permit from that session's OperationGuard after a lookup under sessionsLock. Ending a session
 * removes it from the dictionary and queues it for the gear thread, which stops its operations,
 * closes its streams, drops its registrations and notifies the service. Event invocations from the
 * service are queued on a stream and written to the client, and synchronous invocations block
 * until a matching response is read back or the stream closes.
 */
using Raldano.Exceptions.Infrastructure;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using Nito.AsyncEx;
using Raldano.Rpc.Grpc;
using Raldano.Rpc.Internals;

namespace Raldano.Rpc
{
	/// <summary>
	/// Implements both the gate interface and the reverse-capable one, so the same session table
	/// serves incoming requests and reverse channel lookups.
	/// </summary>
	internal class Gate : IGate, IReverseCapableGate
	{
		/// <summary>
		/// Number of characters in each generated session ID.
		/// </summary>
		private const int SessionIdLength = 8;

		/// <summary>
		/// Filled by AddListeningAddress; Start binds only the addresses present at that moment.
		/// </summary>
		private readonly List<Address> listeningAddresses;
		/// <summary>
		/// Set in Start to localhost with the port of the first loopback-capable listening address.
		/// </summary>
		private Address loopbackAddress;
		private Server grpcServer;
		private IChannel loopbackChannel;
		/// <summary>
		/// Set once by AttachService; Start refuses to run without it because the handlers capture
		/// its methods.
		/// </summary>
		private IService service;

		private readonly Serializer serializer;
		private readonly RandomStringGenerator sessionIdGenerator;

		/// <summary>
		/// Cancelled by Stop, which ends the stream loops and any synchronous event wait in
		/// InvokeEvent.
		/// </summary>
		private readonly CancellationTokenSource cancellationTokenSource;

		// Request handlers.
		private GateRequestHandler<Grpc.SessionBeginRequest, SessionBeginRequest, SessionBeginResponse, Grpc.SessionBeginResponse> sessionBeginRequestHandler;
		/// <summary>
		/// Each handler pairs a gate or service method with a deserializer, a serializer and a
		/// factory for an error response; all are built in Start.
		/// </summary>
		private GateRequestHandler<Grpc.SessionEndRequest, SessionEndRequest, SessionEndResponse, Grpc.SessionEndResponse> sessionEndRequestHandler;
		private GateRequestHandler<Grpc.ObjectCreationRequest, ObjectCreationRequest, ObjectCreationResponse, Grpc.ObjectCreationResponse> objectCreationRequestHandler;
		private GateRequestHandler<Grpc.ObjectDestructionRequest, ObjectDestructionRequest, ObjectDestructionResponse, Grpc.ObjectDestructionResponse> objectDestructionRequestHandler;
		private GateRequestHandler<Grpc.CallRequest, CallRequest, CallResponse, Grpc.CallResponse> callRequestHandler;
		private GateRequestHandler<Grpc.EventRegistrationRequest, EventRegistrationRequest, EventRegistrationResponse, Grpc.EventRegistrationResponse> eventRegistrationRequestHandler;
		private GateRequestHandler<Grpc.EventUnregistrationRequest, EventUnregistrationRequest, EventUnregistrationResponse, Grpc.EventUnregistrationResponse> eventUnregistrationRequestHandler;

		// Shared mapping data structures.
		private readonly object sessionsLock;
		/// <summary>
		/// The lookup-and-begin-operation helpers and BeginSession's add-and-start run under
		/// sessionsLock, so a lookup under the lock never sees a session whose guard has not been
		/// started yet.
		/// </summary>
		private readonly ConcurrentDictionary<string, SessionData> sessions;
		/// <summary>
		/// Keyed by the full stream ID "sessionId:streamId"; InvokeEvent finds the target stream
		/// through this key.
		/// </summary>
		private readonly ConcurrentDictionary<string, EventStreamData> eventStreams;
		/// <summary>
		/// Keyed by the registration ID the service returns; maps each registration to its stream
		/// and mode.
		/// </summary>
		private readonly ConcurrentDictionary<int, RegisteredEventData> registeredEvents;

		/// <summary>
		/// Sessions already removed from sessions and waiting for EndSession on the gear thread.
		/// </summary>
		private readonly ConcurrentQueue<SessionData> sessionsToBeEnded;
		/// <summary>
		/// Created in Start; it runs whenever the queue of sessions to be ended is not empty.
		/// </summary>
		private Gear sessionEndGear;

		/// <summary>
		/// Holds per-session reverse channels; its gRPC service is bound to the server in Start.
		/// </summary>
		private ReverseChannelAggregator reverseChannelAggregator;

		public Gate()
		{
			listeningAddresses = new List<Address>();
			serializer = new Serializer();
			sessionIdGenerator = new RandomStringGenerator();

			cancellationTokenSource = new CancellationTokenSource();

			sessionsLock = new object();
			sessions = new ConcurrentDictionary<string, SessionData>();
			eventStreams = new ConcurrentDictionary<string, EventStreamData>();
			registeredEvents = new ConcurrentDictionary<int, RegisteredEventData>();

			sessionsToBeEnded = new ConcurrentQueue<SessionData>();

			reverseChannelAggregator = new ReverseChannelAggregator();
		}

		/// <summary>
		/// Builds a new list of raw address strings on every read.
		/// </summary>
		public IReadOnlyList<string> ListeningAddresses => listeningAddresses.Select(a => a.RawForm).ToList();

		public void AttachService(IService service)
		{
			// Only one service can be attached; a second call throws instead of replacing it.
			if (this.service != null)
			{
				throw new InfrastructureException("Cannot attach more than one service to a single gate.");
			}

			this.service = service;
		}

		public void Start()
		{
			if (service == null)
			{
				throw new InfrastructureException("Cannot start gate without a service.");
			}

			// Handlers are built before the server starts, so the first incoming call already
			// finds them set.
			CreateRequestHandlers();

			// Start cycle that removes ended sessions.
			sessionEndGear = new Gear(_ => ProcessNextSessionToBeEnded(), () => !sessionsToBeEnded.IsEmpty, null, null);
			// Names the cleanup thread so it can be told apart from the gRPC threads.
			sessionEndGear.ThreadName = "RpcSessionCleanupThread";
			// The gear must exist before any session can be ended, because EnqueueSessionToBeEnded
			// locks its StateLock.
			sessionEndGear.Start();

			// Start gRPC RPC server.
			grpcServer = new Server();
			foreach (var listeningAddress in listeningAddresses)
			{
				var grpcHost = listeningAddress.Host == "*" ? "0.0.0.0" : listeningAddress.Host;
				// Ports are bound without TLS.
				grpcServer.Ports.Add(new ServerPort(grpcHost, listeningAddress.Port, ServerCredentials.Insecure));
			}

			// The first loopback-capable address wins; with addresses on ports 5000 and 6000 where
			// only the second qualifies, the loopback address becomes localhost:6000.
			var loopbackCapableAddress = listeningAddresses.FirstOrDefault(a => a.IsLoopbackCapable);
			if (loopbackCapableAddress == null)
			{
				throw new InfrastructureException("Cannot start gate because none of the provided listening addresses is suitable for loopback connections. Add at least one listening address reachable via 'localhost'.");
			}

			loopbackAddress = new Address("localhost", loopbackCapableAddress.Port);

			// The generic RPC service forwards every call back into this gate's handlers and
			// stream methods.
			var grpcRpcService = new GrpcGenericRpcService(this);
			// The normal and the reverse RPC services share one server and its ports.
			grpcServer.Services.Add(GenericRpc.BindService(grpcRpcService));
			// Reverse RPC calls go to the aggregator's own service, not to this gate.
			grpcServer.Services.Add(GenericReverseRpc.BindService(reverseChannelAggregator.GenericReverseRpcService));

			// The server must be running before the loopback channel below can connect to it.
			grpcServer.Start();

			// Connect to local service.
			// If connecting to this gate via loopback, any provided listening address can be used.
			loopbackChannel = ChannelFactory.CreateAndConnectChannel(loopbackAddress.RawForm);
		}

		/// <summary>
		/// Stops in a fixed order: cancellation, loopback channel, reverse channels, server, then
		/// the cleanup gear.
		/// </summary>
		public void Stop()
		{
			// Cancelling first releases stream loops and synchronous event waits, so server
			// shutdown does not wait on them.
			cancellationTokenSource.Cancel();

			// GetLoopbackChannel returns null after this.
			loopbackChannel.Disconnect();
			loopbackChannel = null;

			reverseChannelAggregator.Disconnect();

			// Blocks until the server shutdown has completed.
			grpcServer.ShutdownAsync().GetAwaiter().GetResult();

			sessionEndGear.Stop();
		}

		/// <summary>
		/// Returns null before Start and after Stop.
		/// </summary>
		public IChannel GetLoopbackChannel()
		{
			return loopbackChannel;
		}

		/// <summary>
		/// Parses each address when it is added, so a malformed address fails here rather than in
		/// Start; addresses added after Start are never bound.
		/// </summary>
		public void AddListeningAddress(string listeningAddress)
		{
			var addressParser = new AddressParser();
			var address = addressParser.Parse(listeningAddress);

			listeningAddresses.Add(address);
		}

		/// <summary>
		/// Passed to the service as the callback for registered events. It queues the invocation on
		/// the event's stream and, for synchronous events, waits on the stream monitor until a
		/// response with the same invocation ID arrives or the stream closes.
		/// </summary>
		private EventInvocationResponse InvokeEvent(EventInvocationRequest eventInvocationRequest)
		{
			// An unknown registration or a stream that is not open under its full ID yields an
			// empty response without queuing anything.
			if (registeredEvents.TryGetValue(eventInvocationRequest.EventRegistrationId, out var registeredEventData) && eventStreams.TryGetValue(registeredEventData.FullStreamId, out var eventStreamData))
			{
				// The writer loop of the stream's RPC takes this request and sends it to the
				// client.
				eventStreamData.InvocationRequests.Add(eventInvocationRequest);

				// Asynchronous events return the empty response at once without waiting for the
				// client.
				if (registeredEventData.Mode == EventMode.Synchronous)
				{
					// The loop is needed because PulseAll wakes every waiter on the stream, and
					// each one must recheck for its own invocation ID.
					while (true)
					{
						using (eventStreamData.InvocationResponseMonitor.Enter())
						{
							// If event stream closes while waiting for response, return without waiting.
							if (!eventStreamData.IsOpened)
							{
								// Leaving the loop falls through to the empty response.
								break;
							}

							// TryRemove consumes the response so each one is returned to exactly
							// one waiter.
							if (eventStreamData.InvocationResponses.TryRemove(eventInvocationRequest.EventInvocationId, out var eventInvocationResponse))
							{
								return eventInvocationResponse;
							}
							else
							{
								// Wait releases the monitor until a pulse and reacquires it before
								// the next check; cancelling the gate's token ends the wait.
								eventStreamData.InvocationResponseMonitor.Wait(cancellationTokenSource.Token);
							}
						}
					}
				}
			}

			return new EventInvocationResponse();
		}

		/// <summary>
		/// Each error factory prefixes the message with the operation, e.g. a message "x" for
		/// session begin becomes "Cannot begin session. x" with the infrastructure exception type.
		/// </summary>
		private void CreateRequestHandlers()
		{
			// Session begin and end go to gate methods because they change the gate's own session
			// table.
			sessionBeginRequestHandler = new GateRequestHandler<Grpc.SessionBeginRequest, SessionBeginRequest, SessionBeginResponse, Grpc.SessionBeginResponse>(BeginSession, serializer.DeserializeSessionBeginRequest, serializer.SerializeSessionBeginResponse, m => new SessionBeginResponse { ErrorData = new ErrorData { ExceptionType = "Raldano.Exceptions.Infrastructure.InfrastructureException", Message = "Cannot begin session. " + m } });
			sessionEndRequestHandler = new GateRequestHandler<Grpc.SessionEndRequest, SessionEndRequest, SessionEndResponse, Grpc.SessionEndResponse>(HandleSessionEndRequest, serializer.DeserializeSessionEndRequest, serializer.SerializeSessionEndResponse, m => new SessionEndResponse { ErrorData = new ErrorData { ExceptionType = "Raldano.Exceptions.Infrastructure.InfrastructureException", Message = "Cannot end session. " + m } });
			// Object and call requests go straight to the service without a session lookup in the
			// gate.
			objectCreationRequestHandler = new GateRequestHandler<Grpc.ObjectCreationRequest, ObjectCreationRequest, ObjectCreationResponse, Grpc.ObjectCreationResponse>(service.CreateObject, serializer.DeserializeObjectCreationRequest, serializer.SerializeObjectCreationResponse, m => new ObjectCreationResponse { ErrorData = new ErrorData { ExceptionType = "Raldano.Exceptions.Infrastructure.InfrastructureException", Message = "Cannot create object. " + m } });
			objectDestructionRequestHandler = new GateRequestHandler<Grpc.ObjectDestructionRequest, ObjectDestructionRequest, ObjectDestructionResponse, Grpc.ObjectDestructionResponse>(service.DestroyObject, serializer.DeserializeObjectDestructionRequest, serializer.SerializeObjectDestructionResponse, m => new ObjectDestructionResponse { ErrorData = new ErrorData { ExceptionType = "Raldano.Exceptions.Infrastructure.InfrastructureException", Message = "Cannot destroy object. " + m } });
			callRequestHandler = new GateRequestHandler<Grpc.CallRequest, CallRequest, CallResponse, Grpc.CallResponse>(service.PerformCall, serializer.DeserializeCallRequest, serializer.SerializeCallResponse, m => new CallResponse { ErrorData = new ErrorData { ExceptionType = "Raldano.Exceptions.Infrastructure.InfrastructureException", Message = "Cannot perform call. " + m } });
			eventRegistrationRequestHandler = new GateRequestHandler<Grpc.EventRegistrationRequest, EventRegistrationRequest, EventRegistrationResponse, Grpc.EventRegistrationResponse>(RegisterEvent, serializer.DeserializeEventRegistrationRequest, serializer.SerializeEventRegistrationResponse, m => new EventRegistrationResponse { ErrorData = new ErrorData { ExceptionType = "Raldano.Exceptions.Infrastructure.InfrastructureException", Message = "Cannot register event. " + m } });
			eventUnregistrationRequestHandler = new GateRequestHandler<Grpc.EventUnregistrationRequest, EventUnregistrationRequest, EventUnregistrationResponse, Grpc.EventUnregistrationResponse>(UnregisterEvent, serializer.DeserializeEventUnregistrationRequest, serializer.SerializeEventUnregistrationResponse, m => new EventUnregistrationResponse { ErrorData = new ErrorData { ExceptionType = "Raldano.Exceptions.Infrastructure.InfrastructureException", Message = "Cannot unregister event. " + m } });
		}

		/// <summary>
		/// Creates a session with a random ID and starts its operation guard, so session-based
		/// operations can be granted from then on.
		/// </summary>
		private SessionBeginResponse BeginSession(SessionBeginRequest sessionBeginRequest)
		{
			// The ID is generated outside the lock; only the table update and the guard start need
			// to be atomic.
			var sessionId = sessionIdGenerator.GenerateRandomString(SessionIdLength);
			lock (sessionsLock)
			{
				var sessionData = new SessionData(sessionId);
				sessions.TryAdd(sessionId, sessionData);
				// Starting the guard inside the lock keeps lookups under sessionsLock from
				// granting permits on an unstarted guard.
				sessionData.OperationGuard.StartOperations();
			}

			// Reverse gRPC channel to the client is to be created upon the first reverse request.
			// No identity information about the client is known at this point to check if one is already available.

			return new SessionBeginResponse { AssignedSessionId = sessionId };
		}

		/// <summary>
		/// An unknown session ID makes MarkSessionToBeEnded throw; otherwise cleanup happens later
		/// on the gear thread and the response returns right away.
		/// </summary>
		private SessionEndResponse HandleSessionEndRequest(SessionEndRequest sessionEndRequest)
		{
			MarkSessionToBeEnded(sessionEndRequest.SessionId);

			return new SessionEndResponse();
		}

		/// <summary>
		/// Registers an event with the service under a session permit and, on success, records the
		/// registration both gate-wide and in the session so InvokeEvent can route it and
		/// EndSession can drop it.
		/// </summary>
		private EventRegistrationResponse RegisterEvent(EventRegistrationRequest eventRegistrationRequest)
		{
			// Handle default event mode that is stored in Protobuf message.
			if (eventRegistrationRequest.EventMode == EventMode.None)
			{
				// None is the Protobuf default for an unset field and is treated as asynchronous.
				eventRegistrationRequest.EventMode = EventMode.Asynchronous;
			}

			// Throws if the session does not exist; the permit is released when the using block
			// ends.
			var sessionPermit = BeginSessionBasedOperation(eventRegistrationRequest.SessionId, out var sessionData);
			using (sessionPermit)
			{
				var eventRegistrationResponse = service.RegisterEvent(eventRegistrationRequest, InvokeEvent);
				if (eventRegistrationResponse.IsSuccess)
				{
					var registrationId = eventRegistrationResponse.EventRegistrationId;

					// Same key format as the stream methods, e.g. session "s" and stream 3 give
					// "s:3"; the stream need not be open yet, InvokeEvent simply drops invocations
					// until it is.
					var fullStreamId = $"{eventRegistrationRequest.SessionId}:{eventRegistrationRequest.EventStreamId}";

					var registeredEventData = new RegisteredEventData
					{
						RegistrationId = registrationId,
						Mode = eventRegistrationRequest.EventMode,
						SessionId = eventRegistrationRequest.SessionId,
						FullStreamId = fullStreamId
					};

					// Recorded in both maps so the gate-wide lookup and per-session cleanup both
					// find the registration.
					registeredEvents.TryAdd(registrationId, registeredEventData);
					sessionData.RegisteredEvents.TryAdd(registrationId, registeredEventData);
				}

				return eventRegistrationResponse;
			}
		}

		/// <summary>
		/// Removes the registration gate-wide, then, if its session still exists, removes it from
		/// the session and asks the service to unregister under a session permit.
		/// </summary>
		private EventUnregistrationResponse UnregisterEvent(EventUnregistrationRequest eventUnregistrationRequest)
		{
			var eventRegistrationId = eventUnregistrationRequest.EventRegistrationId;

			// Removing first means a second unregistration of the same ID gets the error response
			// below.
			if (registeredEvents.TryRemove(eventRegistrationId, out var registeredEventData))
			{
				// Sessions already being ended are no longer in sessions, so this fails for them
				// and the service is not called.
				if (TryBeginSessionBasedOperation(registeredEventData.SessionId, out var sessionData, out var sessionPermit))
				{
					sessionData.RegisteredEvents.TryRemove(registeredEventData.RegistrationId, out _);

					try
					{
						return service.UnregisterEvent(eventUnregistrationRequest);
					}
					finally
					{
						// The permit is ended explicitly in finally because it is obtained through
						// the Try method rather than a using block.
						sessionData.OperationGuard.EndOperation(sessionPermit);
					}
				}
				else
				{
					// Although registered event has been removed from collection, session does not exist anymore and service need not be inspected.
					return new EventUnregistrationResponse();
				}
			}
			else
			{
				// For example, ID 42 yields "Event unregistration failed. No event is registered
				// for registration ID '42'.".
				var errorData = new ErrorData { ExceptionType = "Raldano.Exceptions.Infrastructure.InfrastructureException", Message = $"Event unregistration failed. No event is registered for registration ID '{eventRegistrationId}'." };
				return new EventUnregistrationResponse { ErrorData = errorData };
			}
		}

		/// <summary>
		/// Server-streaming event channel: opens a stream for the session named in the request,
		/// then writes queued invocations to the client until cancellation, a failure or a client
		/// close, and always ends the session on exit.
		/// </summary>
		private async Task BeginEventInvocations(EventStreamingRequest grpcEventStreamingRequest, IServerStreamWriter<Grpc.EventInvocationRequest> grpcEventInvocationRequestStream)
		{
			// Create event stream data.
			string sessionId;
			EventStreamData eventStreamData;
			try
			{
				sessionId = grpcEventStreamingRequest.SessionId;
				// Throws for an unknown session, which the catch below turns into an Internal
				// status.
				var sessionPermit = BeginSessionBasedOperation(sessionId, out var sessionData);
				using (sessionPermit)
				{
					// The request's stream ID is cast to int to match the keys used by
					// registrations and sessions.
					var streamId = (int)grpcEventStreamingRequest.EventStreamId;
					var fullStreamId = $"{sessionId}:{streamId}";

					eventStreamData = new EventStreamData { Id = streamId, FullId = fullStreamId, SessionId = sessionId };
					eventStreams.TryAdd(fullStreamId, eventStreamData);

					sessionData.AssociatedEventStreams.TryAdd(streamId, eventStreamData);

					// Marked open while the session permit is still held, so InvokeEvent can wait
					// on the stream from here on.
					eventStreamData.MarkStreamAsOpened();
				}
			}
			catch(Exception e)
			{
				// Any failure while opening, including a missing session, becomes an Internal
				// status with the cause appended.
				throw new RpcException(new Status(StatusCode.Internal, "Cannot open event stream. " + e.Message));
			}

			// Send event invocation requests.
			try
			{
				while (true)
				{
					// Waits for the next invocation queued by InvokeEvent; Stop cancels the wait.
					var eventInvocationRequest = await eventStreamData.InvocationRequests.TakeAsync(cancellationTokenSource.Token);
					var grpcEventInvocationRequest = serializer.SerializeEventInvocationRequest(eventInvocationRequest);

					await grpcEventInvocationRequestStream.WriteAsync(grpcEventInvocationRequest);
				}
			}
			catch (OperationCanceledException)
			{
				// Terminated by service.
				throw new RpcException(new Status(StatusCode.Cancelled, "Stream has been closed from service side."));
			}
			catch (EventStreamClosedException)
			{
				// Terminated by client.
				throw new RpcException(new Status(StatusCode.Cancelled, "Stream has been closed from client side."));
			}
			catch (RpcException e) when (e.StatusCode == StatusCode.Cancelled)
			{
				// Cancelled RPC errors are rewrapped with their message so the status stays
				// Cancelled.
				throw new RpcException(new Status(StatusCode.Cancelled, e.Message));
			}
			catch (Exception e)
			{
				// Every other failure is reported as Internal.
				throw new RpcException(new Status(StatusCode.Internal, e.Message));
			}
			finally
			{
				// Every exit ends the session; the Try form is used because EndSession or another
				// stream may have removed it already.
				TryMarkSessionToBeEnded(sessionId);
			}
		}

		/// <summary>
		/// Bidirectional event channel: the session and stream IDs come from request headers, and
		/// invocations are written while responses are read back for synchronous waiters in
		/// InvokeEvent.
		/// </summary>
		private async Task PerformEventInvocations(IAsyncStreamReader<Grpc.EventInvocationResponse> grpcEventInvocationResponseStream, IServerStreamWriter<Grpc.EventInvocationRequest> grpcEventInvocationRequestStream, ServerCallContext grpcContext)
		{
			string sessionId;
			EventStreamData eventStreamData;
			try
			{
				// SingleOrDefault also throws when a header appears twice, which ends in the
				// Internal status below.
				var sessionIdEntry = grpcContext.RequestHeaders.SingleOrDefault(e => e.Key == "raldano-rpc-session-id");
				var eventStreamIdEntry = grpcContext.RequestHeaders.SingleOrDefault(e => e.Key == "raldano-rpc-event-stream-id");
				if (sessionIdEntry == null || eventStreamIdEntry == null)
				{
					throw new Exception("Required metadata are missing.");
				}

				sessionId = sessionIdEntry.Value;
				var sessionPermit = BeginSessionBasedOperation(sessionId, out var sessionData);
				using (sessionPermit)
				{
					// The stream ID header must parse as an int, e.g. "7" is accepted and "x" is
					// rejected.
					if (!int.TryParse(eventStreamIdEntry.Value, out var streamId))
					{
						throw new Exception($"Event stream ID '{eventStreamIdEntry.Value}' is invalid.");
					}

					var fullStreamId = $"{sessionId}:{streamId}";

					eventStreamData = new EventStreamData { Id = streamId, FullId = fullStreamId, SessionId = sessionId };
					eventStreams.TryAdd(fullStreamId, eventStreamData);

					sessionData.AssociatedEventStreams.TryAdd(streamId, eventStreamData);

					eventStreamData.MarkStreamAsOpened();
				}
			}
			catch(Exception e)
			{
				throw new RpcException(new Status(StatusCode.Internal, "Cannot open event stream. " + e.Message));
			}

			// Send event invocation requests and process event invocation responses.
			try
			{
				// Both loops only end by throwing, so whichever fails first decides the status
				// reported to the client.
				var sendEventInvocationRequestsTask = ProcessEventInvocationRequestsAsync(grpcEventInvocationRequestStream, eventStreamData);
				var processEventInvocationResponsesTask = ProcessEventInvocationResponsesAsync(grpcEventInvocationResponseStream, eventStreamData);

				var completedTask = await Task.WhenAny(sendEventInvocationRequestsTask, processEventInvocationResponsesTask);
				// Awaiting the finished task rethrows its exception into the catches below.
				await completedTask;
			}
			catch (OperationCanceledException)
			{
				// Terminated by service.
				throw new RpcException(new Status(StatusCode.Cancelled, "Stream has been closed from service side."));
			}
			catch (EventStreamClosedException)
			{
				// Terminated by client.
				throw new RpcException(new Status(StatusCode.Cancelled, "Stream has been closed from client side."));
			}
			catch (RpcException e) when (e.StatusCode == StatusCode.Cancelled)
			{
				throw new RpcException(new Status(StatusCode.Cancelled, e.Message));
			}
			catch (Exception e)
			{
				throw new RpcException(new Status(StatusCode.Internal, e.Message));
			}
			finally
			{
				// As in BeginEventInvocations, closing the stream for any reason ends its session.
				TryMarkSessionToBeEnded(sessionId);
			}
		}

		/// <summary>
		/// Writer loop: takes invocations queued by InvokeEvent and writes them to the client until
		/// cancelled or a write fails.
		/// </summary>
		private async Task ProcessEventInvocationRequestsAsync(IServerStreamWriter<Grpc.EventInvocationRequest> grpcEventInvocationRequestStream, EventStreamData eventStreamData)
		{
			while (true)
			{
				var eventInvocationRequest = await eventStreamData.InvocationRequests.TakeAsync(cancellationTokenSource.Token);
				var grpcEventInvocationRequest = serializer.SerializeEventInvocationRequest(eventInvocationRequest);

				await grpcEventInvocationRequestStream.WriteAsync(grpcEventInvocationRequest);
			}
		}

		/// <summary>
		/// Reader loop: reads responses from the client and wakes every synchronous waiter on the
		/// stream; the client closing its side ends the loop with EventStreamClosedException.
		/// </summary>
		private async Task ProcessEventInvocationResponsesAsync(IAsyncStreamReader<Grpc.EventInvocationResponse> grpcEventInvocationResponseStream, EventStreamData eventStreamData)
		{
			while (true)
			{
				var isMovedNext = await grpcEventInvocationResponseStream.MoveNext(cancellationTokenSource.Token);
				if (!isMovedNext)
				{
					throw new EventStreamClosedException();
				}

				var grpcEventInvocationResponse = grpcEventInvocationResponseStream.Current;
				var eventInvocationResponse = serializer.DeserializeEventInvocationResponse(grpcEventInvocationResponse);

				using (await eventStreamData.InvocationResponseMonitor.EnterAsync())
				{
					// Stored by invocation ID for the waiter in InvokeEvent to remove; a duplicate
					// ID is ignored by TryAdd.
					eventStreamData.InvocationResponses.TryAdd(eventInvocationResponse.EventInvocationId, eventInvocationResponse);

					// Handlers can be registered as synchronous. Therefore each waiting thread must be allowed to examine collection for its own response.
					// Stream cannot be terminated while waiting on the monitor if invocation response goes lost due to event unregistration.
					eventStreamData.InvocationResponseMonitor.PulseAll();
				}
			}
		}

		/// <summary>
		/// Looks up the session and begins an operation under sessionsLock; throws if the session
		/// is not in the table.
		/// </summary>
		private OperationPermit BeginSessionBasedOperation(string sessionId, out SessionData sessionData)
		{
			lock (sessionsLock)
			{
				if (sessions.TryGetValue(sessionId, out sessionData))
				{
					return sessionData.OperationGuard.BeginOperation();
				}
				else
				{
					throw new Exception($"No session exists for session ID '{sessionId}'.");
				}
			}
		}

		/// <summary>
		/// Non-throwing variant; on a miss both out values are null and false is returned.
		/// </summary>
		private bool TryBeginSessionBasedOperation(string sessionId, out SessionData sessionData, out OperationPermit operationPermit)
		{
			lock (sessionsLock)
			{
				if (sessions.TryGetValue(sessionId, out sessionData))
				{
					operationPermit = sessionData.OperationGuard.BeginOperation();
					return true;
				}
				else
				{
					operationPermit = null;
					return false;
				}
			}
		}

		/// <summary>
		/// Removes the session from the table first, so new lookups fail at once, then hands it to
		/// the cleanup gear; throws for an unknown ID.
		/// </summary>
		private void MarkSessionToBeEnded(string sessionId)
		{
			if (sessions.TryRemove(sessionId, out var sessionData))
			{
				EnqueueSessionToBeEnded(sessionData);
			}
			else
			{
				throw new Exception($"No session exists for session ID '{sessionId}'.");
			}
		}

		/// <summary>
		/// Returns false when the session was already removed, which happens when more than one
		/// stream or an end request races to end it.
		/// </summary>
		private bool TryMarkSessionToBeEnded(string sessionId)
		{
			if (sessions.TryRemove(sessionId, out var sessionData))
			{
				EnqueueSessionToBeEnded(sessionData);
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Enqueues before pulsing, so the woken gear finds the queue non-empty when it checks its
		/// condition.
		/// </summary>
		private void EnqueueSessionToBeEnded(SessionData sessionData)
		{
			sessionsToBeEnded.Enqueue(sessionData);

			lock (sessionEndGear.StateLock)
			{
				// Wakes the gear thread waiting on its state lock.
				Monitor.PulseAll(sessionEndGear.StateLock);
			}
		}

		/// <summary>
		/// Runs on the gear thread and ends one queued session per pass.
		/// </summary>
		private void ProcessNextSessionToBeEnded()
		{
			if (sessionsToBeEnded.TryDequeue(out var sessionData))
			{
				EndSession(sessionData);
			}
		}

		/// <summary>
		/// Cleanup order: stop new operations, drop the reverse channel, close streams, drop
		/// registrations, then notify the service.
		/// </summary>
		private void EndSession(SessionData sessionData)
		{
			// Stop service invocations for session data instance.
			sessionData.OperationGuard.StopOperations("Session " + sessionData.Id + " has ended.");

			// Disconnect reverse channel.
			reverseChannelAggregator.DisconnectAndRemoveChannel(sessionData.Id);

			// Close session's associated event streams that are still associated.
			foreach (var eventStreamData in sessionData.AssociatedEventStreams.Values)
			{
				// Removed from the gate-wide map so InvokeEvent no longer routes invocations to
				// this stream.
				eventStreams.TryRemove(eventStreamData.FullId, out _);

				// Closing pulses the monitor, so synchronous waiters in InvokeEvent see the closed
				// stream and return.
				eventStreamData.MarkStreamAsClosed();
			}

			// Unregister session's registered events that are still registered.
			foreach (var registeredEventData in sessionData.RegisteredEvents.Values)
			{
				var eventUnregistrationRequest = new EventUnregistrationRequest { EventRegistrationId = registeredEventData.RegistrationId };
				// The session is already out of the table, so UnregisterEvent only removes the
				// gate-wide entry and returns without calling the service.
				UnregisterEvent(eventUnregistrationRequest);
			}

			// Notify service about ending session.
			service.CleanupSessionData(sessionData.Id);
		}

		/// <summary>
		/// Looks up the session under the lock and passes its operation guard to the aggregator,
		/// which returns the session's existing reverse channel or creates one; throws for an
		/// unknown session.
		/// </summary>
		public IChannel GetReverseChannel(string sessionId)
		{
			OperationGuard operationGuard;

			lock (sessionsLock)
			{
				if (!sessions.TryGetValue(sessionId, out var sessionData))
				{
					throw new Exception($"No session exists for session ID '{sessionId}'.");
				}

				operationGuard = sessionData.OperationGuard;
			}

			return reverseChannelAggregator.GetOrCreateChannel(sessionId, operationGuard);
		}

		/// <summary>
		/// Adapts the generated gRPC base to the gate: unary calls run synchronously through the
		/// gate's handlers and are wrapped in completed tasks, and the streaming calls forward to
		/// the gate's async methods.
		/// </summary>
		private class GrpcGenericRpcService : GenericRpc.GenericRpcBase
		{
			private readonly Gate gate;

			public GrpcGenericRpcService(Gate gate)
			{
				this.gate = gate;
			}

			public override Task<Grpc.SessionBeginResponse> BeginSession(Grpc.SessionBeginRequest grpcSessionBeginRequest, ServerCallContext grpcContext)
			{
				// The handler runs on the calling thread before the task is returned.
				return Task.FromResult(gate.sessionBeginRequestHandler.Handle(grpcSessionBeginRequest));
			}

			public override Task<Grpc.SessionEndResponse> EndSession(Grpc.SessionEndRequest grpcSessionEndRequest, ServerCallContext grpcContext)
			{
				return Task.FromResult(gate.sessionEndRequestHandler.Handle(grpcSessionEndRequest));
			}

			public override Task<Grpc.ObjectCreationResponse> CreateObject(Grpc.ObjectCreationRequest grpcObjectCreationRequest, ServerCallContext grpcContext)
			{
				return Task.FromResult(gate.objectCreationRequestHandler.Handle(grpcObjectCreationRequest));
			}

			public override Task<Grpc.ObjectDestructionResponse> DestroyObject(Grpc.ObjectDestructionRequest grpcObjectDestructionRequest, ServerCallContext grpcContext)
			{
				return Task.FromResult(gate.objectDestructionRequestHandler.Handle(grpcObjectDestructionRequest));
			}

			public override Task<Grpc.CallResponse> PerformCall(Grpc.CallRequest grpcCallRequest, ServerCallContext grpcContext)
			{
				return Task.FromResult(gate.callRequestHandler.Handle(grpcCallRequest));
			}

			public override Task<Grpc.EventRegistrationResponse> RegisterEvent(Grpc.EventRegistrationRequest grpcEventRegistrationRequest, ServerCallContext grpcContext)
			{
				return Task.FromResult(gate.eventRegistrationRequestHandler.Handle(grpcEventRegistrationRequest));
			}

			public override Task<Grpc.EventUnregistrationResponse> UnregisterEvent(Grpc.EventUnregistrationRequest grpcEventUnregistrationRequest, ServerCallContext grpcContext)
			{
				return Task.FromResult(gate.eventUnregistrationRequestHandler.Handle(grpcEventUnregistrationRequest));
			}

			/// <summary>
			/// The call context is not passed on; the session comes from the request message.
			/// </summary>
			public override Task BeginEventInvocations(EventStreamingRequest grpcEventStreamingRequest, IServerStreamWriter<Grpc.EventInvocationRequest> grpcEventInvocationRequestStream, ServerCallContext grpcContext)
			{
				return gate.BeginEventInvocations(grpcEventStreamingRequest, grpcEventInvocationRequestStream);
			}

			public override Task PerformEventInvocations(IAsyncStreamReader<Grpc.EventInvocationResponse> grpcEventInvocationResponseStream, IServerStreamWriter<Grpc.EventInvocationRequest> grpcEventInvocationRequestStream, ServerCallContext grpcContext)
			{
				// This variant needs the call context because its IDs come from request headers.
				return gate.PerformEventInvocations(grpcEventInvocationResponseStream, grpcEventInvocationRequestStream, grpcContext);
			}
		}

		/// <summary>
		/// Per-session state: its open event streams keyed by stream ID, its registrations keyed by
		/// registration ID, and the guard that grants or refuses operations.
		/// </summary>
		private class SessionData
		{
			public SessionData(string id)
			{
				Id = id;

				AssociatedEventStreams = new ConcurrentDictionary<int, EventStreamData>();
				RegisteredEvents = new ConcurrentDictionary<int, RegisteredEventData>();
				// The guard starts refusing operations with this message until BeginSession starts
				// it.
				OperationGuard = new OperationGuard("Session has not been started yet.");
			}

			public string Id { get; }
			public ConcurrentDictionary<int, EventStreamData> AssociatedEventStreams { get; }
			public ConcurrentDictionary<int, RegisteredEventData> RegisteredEvents { get; }
			public OperationGuard OperationGuard { get; }
		}

		/// <summary>
		/// Per-stream state shared by InvokeEvent, the stream loops and EndSession: the queue of
		/// invocations to send, responses by invocation ID, and the monitor that synchronous
		/// waiters block on.
		/// </summary>
		private class EventStreamData
		{
			public EventStreamData()
			{
				InvocationRequests = new AsyncCollection<EventInvocationRequest>();
				InvocationResponses = new ConcurrentDictionary<int, EventInvocationResponse>();
				InvocationResponseMonitor = new AsyncMonitor();
			}

			public int Id { get; set; }

			public string FullId { get; set; }

			public string SessionId { get; set; }

			/// <summary>
			/// Set true once the stream is registered and false only by MarkStreamAsClosed.
			/// </summary>
			public bool IsOpened { get; private set; }

			/// <summary>
			/// Filled by InvokeEvent and drained by the stream's writer loop.
			/// </summary>
			public AsyncCollection<EventInvocationRequest> InvocationRequests { get; set; }

			/// <summary>
			/// Keyed by invocation ID; each entry is removed by the waiter it belongs to.
			/// </summary>
			public ConcurrentDictionary<int, EventInvocationResponse> InvocationResponses { get; set; }

			public AsyncMonitor InvocationResponseMonitor { get; set; }

			public void MarkStreamAsOpened()
			{
				IsOpened = true;
			}

			/// <summary>
			/// Changes IsOpened under the monitor and pulses, so no waiter can check the flag and
			/// then miss the wakeup.
			/// </summary>
			public void MarkStreamAsClosed()
			{
				using (InvocationResponseMonitor.Enter())
				{
					IsOpened = false;

					InvocationResponseMonitor.PulseAll();
				}
			}
		}

		/// <summary>
		/// Links a registration ID to its session, its full stream ID and its event mode, which
		/// InvokeEvent uses to decide whether to wait.
		/// </summary>
		private class RegisteredEventData
		{
			public int RegistrationId { get; set; }

			public EventMode Mode { get; set; }

			public string SessionId { get; set; }

			public string FullStreamId { get; set; }
		}
	}
}
