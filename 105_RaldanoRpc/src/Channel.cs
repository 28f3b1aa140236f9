/*
 * Client side of a session with a remote RPC service over one gRPC channel. Connect opens the
 * channel and obtains a session ID. It then starts, in turn, the event dispatcher, a gear for
 * queued object destructions and three reverse dispatchers sharing one stream task executor, so
 * the peer can call back into a local service attached through the reverse gate. Forward
 * operations run inside an OperationGuard scope and stamp the session ID on the request. They
 * translate RpcException, and ObjectDisposedException after disconnect, into
 * InfrastructureException, and most of them turn failure responses into typed exceptions.
 * Disconnect tears everything down in roughly reverse order, ending the session before shutting
 * the channel down.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using Grpc.Core;
using Raldano.Exceptions.Infrastructure;
using Raldano.Rpc.Grpc;
using GrpcCore = Grpc.Core;

namespace Raldano.Rpc
{
	/// <summary>
	/// Generic RPC channel.
	/// </summary>
	/// <seealso cref="IChannel" />
	internal class Channel : IChannel, IReverseCapableChannel
	{
		/// <summary>
		/// Gate that serves a local service to the peer over this channel's reverse streams; its
		/// Start and Stop do nothing because Connect and Disconnect of the channel own that
		/// lifecycle.
		/// </summary>
		private class SingleChannelReverseGate : IGate
		{
			private readonly Channel channel;

			public SingleChannelReverseGate(Channel channel)
			{
				this.channel = channel;
			}

			/// <summary>
			/// Hooks the service into the dispatchers and executor that Connect creates, so it can
			/// only be used after Connect, when those fields are no longer null.
			/// </summary>
			public void AttachService(IService service)
			{
				this.channel.reverseCallDispatcher.RegisterCallHandler(service.PerformCall);
				this.channel.reverseEventDispatcher.RegisterEventRegistrationHandler(service.RegisterEvent);
				this.channel.reverseEventDispatcher.RegisterEventUnregistrationHandler(service.UnregisterEvent);
				this.channel.reverseObjectDestructionDispatcher.RegisterObjectDestructionHandler(service.DestroyObject);
				this.channel.grpcStreamTaskExecutor.Service = service;
			}

			public IChannel GetLoopbackChannel()
			{
				throw new InfrastructureException("Cannot provide loopback channel based on SingleChannelReverseGate.");
			}

			public void Start()
			{
			}

			public void Stop()
			{
			}
		}

		private const string ChannelNotConnectedMessage = "Channel is not connected.";

		private GrpcCore.Channel grpcChannel;

		private Grpc.GenericRpc.GenericRpcClient grpcClient;

		private GenericReverseRpc.GenericReverseRpcClient reverseGrpcClient;

		private GrpcCore.Channel voidGrpcChannel;

		/// <summary>
		/// Set only at the end of Connect and cleared at the start of Disconnect; the
		/// ObjectDisposedException filters use it to tell a disconnect apart from other disposal.
		/// </summary>
		private bool isConnected;

		private string sessionId;

		private readonly Serializer serializer;

		private readonly OperationGuard operationGuard;

		/// <summary>
		/// Serializes RegisterEvent and UnregisterEvent, so the server call and the local handler
		/// table change together.
		/// </summary>
		private readonly object eventRegistrationLock;

		private EventStreamFactory eventStreamFactory;

		private EventDispatcher eventDispatcher;

		private StreamTaskExecutor grpcStreamTaskExecutor;

		private ReverseCallDispatcher reverseCallDispatcher;

		private ReverseEventDispatcher reverseEventDispatcher;

		private ReverseObjectDestructionDispatcher reverseObjectDestructionDispatcher;

		private SingleChannelReverseGate reverseGate;

		/// <summary>
		/// Filled by EnqueueObjectDestructionRequest and drained one request per work step by
		/// objectDestructionGear.
		/// </summary>
		private readonly ConcurrentQueue<ObjectDestructionRequest> objectDestructionRequests;

		/// <summary>
		/// Gear processing object destruction requests.
		/// </summary>
		private Gear objectDestructionGear;

		/// <summary>
		/// Initializes a new instance of the <see cref="Channel"/> class.
		/// </summary>
		/// <param name="serviceAddress">The service address.</param>
		internal Channel(string serviceAddress)
		{
			// The constructor does no network work; all connection state is created by Connect.
			this.ServiceAddress = serviceAddress;
			this.serializer = new Serializer();
			this.operationGuard = new OperationGuard(ChannelNotConnectedMessage);
			this.eventRegistrationLock = new object();
			this.objectDestructionRequests = new ConcurrentQueue<ObjectDestructionRequest>();
			this.reverseGate = new SingleChannelReverseGate(this);
		}

		/// <summary>
		/// Gets the service address.
		/// </summary>
		/// <value>
		/// The service address.
		/// </value>
		public string ServiceAddress { get; }

		/// <summary>
		/// Gets the session identifier.
		/// </summary>
		/// <value>
		/// The session identifier.
		/// </value>
		public string SessionId => sessionId;

		/// <summary>
		/// Connects this instance.
		/// </summary>
		/// <exception cref="InfrastructureException"></exception>
		internal void Connect()
		{
			// Plain-text connection with no TLS credentials.
			this.grpcChannel = new GrpcCore.Channel(this.ServiceAddress, ChannelCredentials.Insecure);
			this.grpcClient = new Grpc.GenericRpc.GenericRpcClient(this.grpcChannel);
			this.reverseGrpcClient = new GenericReverseRpc.GenericReverseRpcClient(this.grpcChannel);

			this.voidGrpcChannel = new GrpcCore.Channel(String.Empty, ChannelCredentials.Insecure);

			// The session has to exist first, because every component created below is given
			// this.sessionId.
			this.BeginSession();

			// A single generator is shared by the event stream factory and the reverse event
			// dispatcher.
			var sequenceNumberGenerator = new SequenceNumberGenerator();

			this.eventStreamFactory = new EventStreamFactory(this.sessionId, this.grpcClient, sequenceNumberGenerator);
			this.eventDispatcher = new EventDispatcher(this.eventStreamFactory);
			this.eventDispatcher.Start();

			// Destructions are sent from this gear's thread, so callers of
			// EnqueueObjectDestructionRequest never wait for the server.
			this.objectDestructionGear = new Gear(_ => { DispatchObjectDestructionRequest(); }, () => !this.objectDestructionRequests.IsEmpty, null, null);
			this.objectDestructionGear.ThreadName = "RpcObjectDestructionThread";
			this.objectDestructionGear.Start();

			this.grpcStreamTaskExecutor = new StreamTaskExecutor("RpcReverseStreamReadWriteThread", this.sessionId);

			this.reverseCallDispatcher = new ReverseCallDispatcher(this.sessionId, this.reverseGrpcClient, grpcStreamTaskExecutor);
			this.reverseCallDispatcher.Start();
			this.reverseEventDispatcher = new ReverseEventDispatcher(this.sessionId, this.reverseGrpcClient, this.grpcStreamTaskExecutor, sequenceNumberGenerator, this.operationGuard);
			this.reverseEventDispatcher.Start();
			this.reverseObjectDestructionDispatcher = new ReverseObjectDestructionDispatcher(this.sessionId, this.reverseGrpcClient, grpcStreamTaskExecutor);
			this.reverseObjectDestructionDispatcher.Start();

			// The shared executor is started only after all three reverse dispatchers have been
			// started.
			this.grpcStreamTaskExecutor.Start();

			// The connected flag and the operation guard are switched on last, once every worker
			// exists.
			this.isConnected = true;

			this.operationGuard.StartOperations();
		}

		/// <summary>
		/// Disconnects this instance.
		/// </summary>
		/// <exception cref="InfrastructureException"></exception>
		public void Disconnect()
		{
			// A second Disconnect, or one made before Connect has finished, throws.
			if (!this.isConnected)
			{
				throw new InfrastructureException("Cannot disconnect channel because it is not connected.");
			}

			this.isConnected = false;

			// Operations are stopped before any worker they could use is torn down.
			this.operationGuard.StopOperations("Channel has been disconnected.");

			this.objectDestructionGear.Stop();

			this.eventDispatcher.Stop();

			// The reverse dispatchers are stopped before the executor they share.
			this.reverseCallDispatcher.Stop();
			this.reverseEventDispatcher.Stop();
			this.reverseObjectDestructionDispatcher.Stop();

			this.grpcStreamTaskExecutor.Stop();

			// EndSession goes through grpcClient, so it must run before the channel underneath is
			// shut down.
			this.EndSession();

			this.grpcChannel.ShutdownAsync().GetAwaiter().GetResult();
		}

		/// <summary>
		/// Creates the object.
		/// </summary>
		/// <param name="objectCreationRequest">The object creation request.</param>
		/// <returns></returns>
		/// <exception cref="InfrastructureException"></exception>
		public ObjectCreationResponse CreateObject(ObjectCreationRequest objectCreationRequest)
		{
			// Each operation runs inside a scope from operationGuard, and the using block disposes
			// that scope even when the call throws.
			using (this.operationGuard.BeginOperation())
			{
				var request = new Grpc.ObjectCreationRequest();

				// Only the object type is copied into the gRPC request; no session ID is set here.
				request.ObjectType = objectCreationRequest.ObjectType;

				Grpc.ObjectCreationResponse response;

				try
				{
					response = this.grpcClient.CreateObject(request);
				}
				catch (RpcException exception)
				{
					throw new InfrastructureException("Cannot create object. " + exception.Message);
				}
				catch (ObjectDisposedException) when (!this.isConnected)
				{
					throw new InfrastructureException("Cannot create object. Channel is not connected.");
				}

				var objectCreationResponse = this.serializer.DeserializeObjectCreationResponse(response);

				// A failure always ends in an exception: the first helper throws for the two known
				// exception type names and otherwise returns, and the second then throws
				// UnknownException.
				if (objectCreationResponse.IsFailure)
				{
					this.SpecializeAndThrowInfrastructureException(objectCreationResponse.ErrorData);
					this.SpecializeAndThrowUnknownException(objectCreationResponse.ErrorData);
				}

				return objectCreationResponse;
			}
		}

		/// <summary>
		/// Only queues the request and wakes the gear, so the object is destroyed later; this
		/// relies on Connect having created objectDestructionGear.
		/// </summary>
		public void EnqueueObjectDestructionRequest(ObjectDestructionRequest objectDestructionRequest)
		{
			this.objectDestructionRequests.Enqueue(objectDestructionRequest);

			lock (this.objectDestructionGear.StateLock)
			{
				Monitor.Pulse(this.objectDestructionGear.StateLock);
			}
		}

		private void DispatchObjectDestructionRequest()
		{
			if (this.objectDestructionRequests.TryDequeue(out var objectDestructionRequest))
			{
				try
				{
					this.DestroyObject(objectDestructionRequest);
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Destroys the object.
		/// </summary>
		/// <param name="objectDestructionRequest">The object destruction request.</param>
		/// <returns></returns>
		/// <exception cref="InfrastructureException"></exception>
		public ObjectDestructionResponse DestroyObject(ObjectDestructionRequest objectDestructionRequest)
		{
			using (this.operationGuard.BeginOperation())
			{
				// The caller's request object is modified: its SessionId is overwritten with this
				// channel's.
				objectDestructionRequest.SessionId = this.sessionId;
				var request = this.serializer.SerializeObjectDestructionRequest(objectDestructionRequest);
				
				Grpc.ObjectDestructionResponse response;

				try
				{
					response = this.grpcClient.DestroyObject(request);
				}
				catch (RpcException exception)
				{
					throw new InfrastructureException("Cannot destroy object. " + exception.Message);
				}
				catch (ObjectDisposedException) when (!this.isConnected)
				{
					throw new InfrastructureException("Cannot destroy object. Channel is not connected.");
				}

				var objectDestructionResponse = this.serializer.DeserializeObjectDestructionResponse(response);

				if (objectDestructionResponse.IsFailure)
				{
					this.SpecializeAndThrowInfrastructureException(objectDestructionResponse.ErrorData);
					this.SpecializeAndThrowUnknownException(objectDestructionResponse.ErrorData);
				}

				return objectDestructionResponse;
			}
		}

		/// <summary>
		/// Performs the call. A synchronous direct procedure call.
		/// </summary>
		/// <param name="callRequest">The call request.</param>
		/// <returns></returns>
		/// <exception cref="InfrastructureException"></exception>
		public CallResponse PerformCall(CallRequest callRequest)
		{
			using (this.operationGuard.BeginOperation())
			{
				callRequest.SessionId = this.sessionId;
				var request = this.serializer.SerializeCallRequest(callRequest);

				Grpc.CallResponse response;

				try
				{
					response = this.grpcClient.PerformCall(request);
				}
				catch (RpcException exception)
				{
					throw new InfrastructureException("Cannot perform call. " + exception.Message);
				}
				catch (ObjectDisposedException) when (!this.isConnected)
				{
					throw new InfrastructureException("Cannot perform call. Channel is not connected.");
				}

				// Unlike the other operations, a failure response is returned to the caller
				// instead of being thrown.
				return this.serializer.DeserializeCallResponse(response);
			}
		}

		/// <summary>
		/// Registers the event.
		/// </summary>
		/// <param name="eventRegistrationRequest">The event registration request.</param>
		/// <param name="eventInvocationHandler">The event invocation handler.</param>
		/// <returns></returns>
		/// <exception cref="InfrastructureException"></exception>
		public EventRegistrationResponse RegisterEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler eventInvocationHandler)
		{
			using (this.operationGuard.BeginOperation())
			{
				lock (this.eventRegistrationLock)
				{
					eventRegistrationRequest.SessionId = this.sessionId;
					// The stream ID comes from the event dispatcher's current synchronous or
					// asynchronous stream, matching the requested mode.
					eventRegistrationRequest.EventStreamId = (eventRegistrationRequest.EventMode == EventMode.Synchronous)
						? this.eventDispatcher.CurrentSyncEventStreamId
						: this.eventDispatcher.CurrentAsyncEventStreamId;

					var request = this.serializer.SerializeEventRegistrationRequest(eventRegistrationRequest);

					Grpc.EventRegistrationResponse response;

					try
					{
						response = this.grpcClient.RegisterEvent(request);
					}
					catch (RpcException exception)
					{
						throw new InfrastructureException("Cannot register event. " + exception.Message);
					}
					catch (ObjectDisposedException) when (!this.isConnected)
					{
						throw new InfrastructureException("Cannot register event. Channel is not connected.");
					}

					var eventRegistrationResponse = this.serializer.DeserializeEventRegistrationResponse(response);

					// The local handler is registered, under the same lock, only when the server
					// accepted the registration, and it is keyed by the ID the server assigned.
					if (eventRegistrationResponse.IsSuccess)
					{
						this.eventDispatcher.RegisterEventInvocationHandler(eventRegistrationResponse.EventRegistrationId, eventRegistrationRequest.EventMode, eventInvocationHandler);
					}

					return eventRegistrationResponse;
				}
			}
		}

		/// <summary>
		/// Unregisters the event.
		/// </summary>
		/// <param name="eventUnregistrationRequest">The event unregistration request.</param>
		/// <returns></returns>
		/// <exception cref="InfrastructureException"></exception>
		public EventUnregistrationResponse UnregisterEvent(EventUnregistrationRequest eventUnregistrationRequest)
		{
			using (this.operationGuard.BeginOperation())
			{
				lock (this.eventRegistrationLock)
				{
					// The local handler is removed before the server is asked, so it is gone even
					// if the server call then fails.
					this.eventDispatcher.UnregisterEventInvocationHandler(eventUnregistrationRequest.EventRegistrationId);

					var request = new Grpc.EventUnregistrationRequest();
					request.EventRegistrationId = (uint)eventUnregistrationRequest.EventRegistrationId;

					Grpc.EventUnregistrationResponse response;

					try
					{
						response = this.grpcClient.UnregisterEvent(request);
					}
					catch (RpcException exception)
					{
						throw new InfrastructureException("Cannot unregister event. " + exception.Message);
					}
					catch (ObjectDisposedException) when (!this.isConnected)
					{
						throw new InfrastructureException("Cannot unregister event. Channel is not connected.");
					}

					return this.serializer.DeserializeEventUnregistrationResponse(response);
				}
			}
		}

		/// <summary>
		/// The same gate instance, created in the constructor, is returned on every call.
		/// </summary>
		public IGate GetReverseGate()
		{
			return this.reverseGate;
		}

		/// <summary>
		/// Begins the session.
		/// </summary>
		/// <exception cref="InfrastructureException"></exception>
		private void BeginSession()
		{
			var request = new Grpc.SessionBeginRequest();
			
			Grpc.SessionBeginResponse response;

			try
			{
				// Called from Connect before the guard's operations are started, so it runs
				// without an operation scope.
				response = this.grpcClient.BeginSession(request);
			}
			catch (RpcException exception)
			{
				throw new InfrastructureException("Cannot begin session. " + exception.Message);
			}

			var sessionBeginResponse = this.serializer.DeserializeSessionBeginResponse(response);

			if (sessionBeginResponse.IsFailure)
			{
				this.SpecializeAndThrowInfrastructureException(sessionBeginResponse.ErrorData);
				this.SpecializeAndThrowUnknownException(sessionBeginResponse.ErrorData);
			}

			// The session ID is taken from the raw gRPC response, not from the deserialized one.
			this.sessionId = response.AssignedSessionId;
		}

		/// <summary>
		/// Ends the session.
		/// </summary>
		private void EndSession()
		{
			var request = new Grpc.SessionEndRequest();
			request.SessionId = this.sessionId;

			try
			{
				this.grpcClient.EndSession(request);
			}
			catch (RpcException)
			{
			}
		}

		/// <summary>
		/// Specialize and throw infrastructure exception.
		/// </summary>
		/// <param name="errorData">The error data.</param>
		/// <exception cref="InfrastructureException"></exception>
		private void SpecializeAndThrowInfrastructureException(ErrorData errorData)
		{
			if (errorData == null)
			{
				throw new ArgumentNullException(nameof(errorData));
			}

			string errorMessage = errorData.Message;

			// Matches the fully qualified exception type name; for example
			// "Raldano.Exceptions.Infrastructure.UnknownException" throws UnknownException here,
			// while any other name falls through and the method returns, leaving the caller's next
			// call to throw.
			switch (errorData.ExceptionType)
			{
				case "Raldano.Exceptions.Infrastructure.InfrastructureException":
					throw new InfrastructureException(errorMessage);
				case "Raldano.Exceptions.Infrastructure.UnknownException":
					throw new UnknownException(errorMessage);
			}
		}

		/// <summary>
		/// Specialize and throw unknown exception.
		/// </summary>
		/// <param name="errorData">The error data.</param>
		/// <exception cref="UnknownException"></exception>
		private void SpecializeAndThrowUnknownException(ErrorData errorData)
		{
			// Throws unconditionally; every shown caller reaches it only after
			// SpecializeAndThrowInfrastructureException has rejected a null errorData and returned
			// without throwing.
			throw new UnknownException(errorData.Message);
		}
	}
}
