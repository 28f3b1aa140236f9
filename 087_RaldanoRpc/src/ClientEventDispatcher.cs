/*
 * Receives event invocations from the server on two inbound streams, one asynchronous and one
 * synchronous, and runs them against locally registered handlers. Start builds both logical
 * streams, feeds them inbound session status updates and sends their Stopped events to the session
 * controller. It then starts one continuous processor per stream. Each processor loop reads a
 * request and runs PerformLocalEventInvocation through the task context; the sync loop writes the
 * response back, while the async loop discards it. Handlers live in a concurrent dictionary keyed
 * by event registration ID, so they can be added and removed while the loops run.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

using Raldano.Exceptions.Infrastructure;
using Raldano.Logging.Plain;
using Raldano.Rpc.Grpc;

namespace Raldano.Rpc
{
	internal class ClientEventDispatcher
	{
		private readonly IClientPhysicalStreamFactory physicalStreamFactory;
		private readonly IClientSessionController sessionController;
		private readonly Serializer serializer;

		/// <summary>
		/// Holds at most one handler per event registration ID; RegisterEventInvocationHandler
		/// enforces this.
		/// </summary>
		private readonly ConcurrentDictionary<int, EventInvocationHandlerEntry> eventInvocationHandlers;

		private ClientAsyncEventInvocationLogicalStream asyncEventInvocationLogicalStream;
		private IInboundLogicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> syncEventInvocationLogicalStream;
		private IContinuousTaskProcessor asyncEventInvocationRequestProcessor;
		private IContinuousTaskProcessor syncEventInvocationRequestProcessor;

		public ClientEventDispatcher(IClientSessionController sessionController, IClientPhysicalStreamFactory physicalStreamFactory)
		{
			this.sessionController = sessionController;
			this.physicalStreamFactory = physicalStreamFactory;

			this.serializer = new Serializer();

			this.eventInvocationHandlers = new ConcurrentDictionary<int, EventInvocationHandlerEntry>();
		}

		public int CurrentAsyncEventStreamId => 1;

		public int CurrentSyncEventStreamId => 2;

		/// <summary>
		/// Stop uses the fields assigned here, so Start must be called first. Each call also adds
		/// new status-update subscriptions to the session.
		/// </summary>
		public void Start()
		{
			this.asyncEventInvocationLogicalStream = new ClientAsyncEventInvocationLogicalStream(this.sessionController.Session,
																								 () => this.physicalStreamFactory.CreateAsyncEventInvocationPhysicalStream(),
																								 CancellationToken.None);
			// Each logical stream receives every inbound session status update through its own
			// subscription.
			this.sessionController.Session.StatusUpdater.InboundSessionStatusUpdateReceived += (s, a) => { this.asyncEventInvocationLogicalStream.ProcessInboundSessionStatusUpdate(a); };

			this.asyncEventInvocationLogicalStream.Stopped += sessionController.ProcessStreamStopNotification;
			this.asyncEventInvocationLogicalStream.Start();

			this.syncEventInvocationLogicalStream = new ClientInboundLogicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse>(this.sessionController.Session,
																																   () => this.physicalStreamFactory.CreateSyncEventInvocationPhysicalStream(),
																																   CancellationToken.None);
			this.sessionController.Session.StatusUpdater.InboundSessionStatusUpdateReceived += (s, a) => { this.syncEventInvocationLogicalStream.ProcessInboundSessionStatusUpdate(a); };

			this.syncEventInvocationLogicalStream.Stopped += sessionController.ProcessStreamStopNotification;
			this.syncEventInvocationLogicalStream.Start();

			// Each stream gets its own processor and read loop, so async and sync requests are
			// handled independently of each other.
			this.asyncEventInvocationRequestProcessor = new ContinuousTaskProcessor(1, true, "RpcAsyncEventInvocationThread[C]");
			this.asyncEventInvocationRequestProcessor.AddContinuousTask(this.ProcessNextAsyncEventInvocationRequestAsync);
			this.asyncEventInvocationRequestProcessor.Start();

			this.syncEventInvocationRequestProcessor = new ContinuousTaskProcessor(1, true, "RpcSyncEventInvocationThread[C]");
			this.syncEventInvocationRequestProcessor.AddContinuousTask(this.ProcessNextSyncEventInvocationRequestAsync);
			this.syncEventInvocationRequestProcessor.Start();
		}

		public void Stop()
		{
			this.asyncEventInvocationLogicalStream.Stop();
			this.syncEventInvocationLogicalStream.Stop();

			this.asyncEventInvocationRequestProcessor.Stop();
			this.syncEventInvocationRequestProcessor.Stop();
		}

		public void RegisterEventInvocationHandler(int eventRegistrationId, EventMode eventMode, EventInvocationHandler eventInvocationHandler)
		{
			var handlerEntry = new EventInvocationHandlerEntry(eventRegistrationId, eventMode, eventInvocationHandler);
			// TryAdd fails on an existing key, so registering a second handler for the same ID
			// throws instead of replacing the first.
			if (!this.eventInvocationHandlers.TryAdd(eventRegistrationId, handlerEntry))
			{
				throw new InvalidOperationException($"Cannot register handler for event registration ID '{eventRegistrationId}' because another handler has already been registered.");
			}
		}

		/// <summary>
		/// Removing an ID that is not registered does nothing. Later requests for that ID get an
		/// empty response from PerformLocalEventInvocation.
		/// </summary>
		public void UnregisterEventInvocationHandler(int eventRegistrationId)
		{
			EventInvocationHandlerEntry handlerEntry;
			this.eventInvocationHandlers.TryRemove(eventRegistrationId, out handlerEntry);
		}

		/// <summary>
		/// The response built by PerformLocalEventInvocation is dropped here because the async
		/// stream sends nothing back. When recovery is supported, duplicate requests were already
		/// filtered out by the logical stream.
		/// </summary>
		private async Task ProcessNextAsyncEventInvocationRequestAsync(IContinuousTaskContext continuousTaskContext)
		{
			Grpc.EventInvocationRequest grpcEventInvocationRequest;

			// A StreamStoppedException from a local stop is rethrown as
			// OperationCanceledException, so the processor sees a cancelled task rather than a
			// stream error.
			try
			{
				grpcEventInvocationRequest = await this.asyncEventInvocationLogicalStream.ReadAsync();

				await continuousTaskContext.RunSynchronousTaskAsync(() => this.PerformLocalEventInvocation(grpcEventInvocationRequest));
			}
			catch (StreamStoppedException)
			{
				// Local stream was stopped on the local side.
				throw new OperationCanceledException();
			}
		}

		/// <summary>
		/// Unlike the async loop, this loop writes the response back on the same stream, so the
		/// remote side gets one reply per request, including error replies for failed
		/// deserialization.
		/// </summary>
		private async Task ProcessNextSyncEventInvocationRequestAsync(IContinuousTaskContext continuousTaskContext)
		{
			Grpc.EventInvocationRequest grpcEventInvocationRequest;
			Grpc.EventInvocationResponse result;

			try
			{
				grpcEventInvocationRequest = await this.syncEventInvocationLogicalStream.ReadAsync();

				result = await continuousTaskContext.RunSynchronousTaskAsync(() => this.PerformLocalEventInvocation(grpcEventInvocationRequest));

				await this.syncEventInvocationLogicalStream.WriteAsync(result);
			}
			catch (StreamStoppedException)
			{
				// Local stream was stopped on the local side.
				throw new OperationCanceledException();
			}
		}

		/// <summary>
		/// Deserialization failures become an ErrorData response typed as InfrastructureException.
		/// An unregistered ID yields an empty response; otherwise the handler's response is used.
		/// Exceptions thrown by the handler itself are not caught here.
		/// </summary>
		protected virtual Grpc.EventInvocationResponse PerformLocalEventInvocation(Grpc.EventInvocationRequest grpcEventInvocationRequest)
		{
			var eventRegistrationId = (int)grpcEventInvocationRequest.EventRegistrationId;
			var exchangeId = (int)grpcEventInvocationRequest.EventInvocationId;

			var deserializationSuccessful = false;
			Raldano.Rpc.EventInvocationRequest request = null;

			Raldano.Rpc.EventInvocationResponse response = null;

			try
			{
				request = serializer.DeserializeEventInvocationRequest(grpcEventInvocationRequest);
				deserializationSuccessful = true;
			}
			catch (Exception exception)
			{
				// The exception message is appended to the text: an exception with message 'Bad
				// payload' gives 'Event invocation failed. Bad payload'.
				var errorData = new ErrorData
				{
					ExceptionType = ExceptionTypeName.InfrastructureException,
					Message = $"Event invocation failed. {exception.Message}"
				};

				response = new EventInvocationResponse
				{
					ErrorData = errorData
				};
			}

			if (deserializationSuccessful)
			{
				EventInvocationHandlerEntry eventInvocationHandlerEntry;
				if (this.eventInvocationHandlers.TryGetValue(eventRegistrationId, out eventInvocationHandlerEntry))
				{
					response = eventInvocationHandlerEntry.Handler.Invoke(request);
				}
				else
				{
					// An unregistered ID is not treated as an error; it is answered with an empty
					// response so a synchronous caller still gets a reply.
					response = new EventInvocationResponse();
				}
			}

			// This is set after every branch, so error, empty and handler responses all carry the
			// request's invocation ID for matching on the remote side.
			response.EventInvocationId = exchangeId;

			var grpcEventInvocationResponse = serializer.SerializeEventInvocationResponse(response);
			return grpcEventInvocationResponse;
		}

		/// <summary>
		/// Immutable pairing of a registration ID, its event mode and the handler to call.
		/// </summary>
		private class EventInvocationHandlerEntry
		{
			public EventInvocationHandlerEntry(int eventRegistrationId, EventMode mode, EventInvocationHandler handler)
			{
				EventRegistrationId = eventRegistrationId;
				Mode = mode;
				Handler = handler;
			}

			public int EventRegistrationId { get; }

			public EventMode Mode { get; }

			public EventInvocationHandler Handler { get; }
		}
	}
}
