using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Raldano.Rpc
{
	/// <summary>
	/// Provides an RPC channel without any Grpc transport. The RPC endpoints are in process and direct access is possible.
	/// </summary>
	internal class LoopbackChannel : IChannel
	{
		private IService service;

		// Thread-safe queue of object destruction requests (client -> server), accessed by
		// client user code for sending and the background thread for receiving
		private readonly ConcurrentQueue<ObjectDestructionRequest> objectDestructionRequests;

		// Gear instance (running on a background thread) delivering dequeued object destruction requests from client to service
		private Gear objectDestructionGear;

		/// <summary>
		/// Starts the destruction worker at once; it runs until Disconnect stops it.
		/// </summary>
		public LoopbackChannel(IService service)
		{
			this.service = service;
			objectDestructionRequests = new ConcurrentQueue<ObjectDestructionRequest>();

			// The gear runs the dispatch step while the queue is non-empty, so each dispatch
			// handles a single request.
			objectDestructionGear = new Gear(delegate { DispatchObjectDestructionRequest(); }, () => !objectDestructionRequests.IsEmpty);
			objectDestructionGear.ThreadName = "RpcReverseObjectDestructionThread";
			objectDestructionGear.Start();
		}

		/// <summary>
		/// A loopback channel has no network endpoint, so asking for its address always throws.
		/// </summary>
		public string ServiceAddress
		{
			get { throw new InvalidOperationException("Cannot provide service address for LoopbackChannel."); }
		}

		/// <summary>
		/// The fixed session id is stamped on most outgoing requests so the service sees one
		/// constant session for all loopback traffic.
		/// </summary>
		public string SessionId
		{
			get { return "LoopbackChannelSessionId"; }
		}

		public ObjectCreationResponse CreateObject(ObjectCreationRequest objectCreationRequest)
		{
			return service.CreateObject(objectCreationRequest);
		}

		public ObjectDestructionResponse DestroyObject(ObjectDestructionRequest objectDestructionRequest)
		{
			objectDestructionRequest.SessionId = SessionId;
			return service.DestroyObject(objectDestructionRequest);
		}

		/// <summary>
		/// Only stops the destruction worker; requests still queued at that point are not
		/// dispatched.
		/// </summary>
		public void Disconnect()
		{
			objectDestructionGear.Stop();
		}

		/// <summary>
		/// The session id is set before enqueueing so the worker never sees an untagged request.
		/// </summary>
		public void EnqueueObjectDestructionRequest(ObjectDestructionRequest objectDestructionRequest)
		{
			objectDestructionRequest.SessionId = SessionId;
			objectDestructionRequests.Enqueue(objectDestructionRequest);
			// Pulsing under the gear's state lock wakes the worker if it waits for new queue
			// entries.
			lock (objectDestructionGear.StateLock)
				Monitor.Pulse(objectDestructionGear.StateLock);
		}

		// Gets enqueued object destruction requests from queue and invokes respective handler for each dequeued item.
		private void DispatchObjectDestructionRequest()
		{
			ObjectDestructionRequest objectDestructionRequest;

			// An empty queue is a no-op, so a spurious wake-up does no harm.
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

		public CallResponse PerformCall(CallRequest callRequest)
		{
			callRequest.SessionId = SessionId;
			return service.PerformCall(callRequest);
		}

		public EventRegistrationResponse RegisterEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler eventInvocationHandler)
		{
			eventRegistrationRequest.SessionId = SessionId;
			return service.RegisterEvent(eventRegistrationRequest, eventInvocationHandler);
		}

		/// <summary>
		/// Unlike the other calls, no session id is stamped on the unregistration request here.
		/// </summary>
		public EventUnregistrationResponse UnregisterEvent(EventUnregistrationRequest eventUnregistrationRequest)
		{
			return service.UnregisterEvent(eventUnregistrationRequest);
		}
	}
}
