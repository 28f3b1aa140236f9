/*
 * Per-session IChannel that forwards service-to-client operations to the shared
 * ReverseChannelAggregator. Each outgoing request is stamped with this channel's session id and a
 * fresh exchange id before being passed on. Blocking calls run inside a scope opened on the
 * supplied OperationGuard, while queued destructions do not. Object creation and the service
 * address are refused with InvalidOperationException.
 */
using System;
using System.Threading;

namespace Raldano.Rpc
{
	/// <summary>
	/// Provides a proxy implementation of the reverse RPC channel for calls from service to client.
	/// </summary>
	internal class ReverseChannel : IChannel
	{
		private readonly string sessionId;
		private readonly ReverseChannelAggregator reverseChannelAggregator;
		/// <summary>
		/// Last issued exchange id. It starts at 0, so the first request gets 1, and a new channel
		/// created for the same session starts counting again from 0.
		/// </summary>
		private int exchangeId;
		private readonly OperationGuard operationGuard;

		public ReverseChannel(string sessionId, ReverseChannelAggregator reverseChannelAggregator, OperationGuard operationGuard)
		{
			this.sessionId = sessionId;
			this.reverseChannelAggregator = reverseChannelAggregator;
			exchangeId = 0;
			this.operationGuard = operationGuard;
		}

		public string ServiceAddress => throw new InvalidOperationException("Cannot provide service address for reverse channel.");

		public string SessionId => sessionId;

		public void Disconnect()
		{
			// Nothing to do for this implementation of IChannel
		}

		public ObjectCreationResponse CreateObject(ObjectCreationRequest objectCreationRequest)
		{
			// Object creation on service side from service side does not make sense, because objects belong to client side only
			throw new InvalidOperationException("Cannot create primary object via reverse channel.");
		}

		public ObjectDestructionResponse DestroyObject(ObjectDestructionRequest objectDestructionRequest)
		{
			objectDestructionRequest.SessionId = sessionId;
			objectDestructionRequest.ExchangeId = GetNextExchangeId();
			using (operationGuard.BeginOperation())
			{
				return reverseChannelAggregator.DestroyObject(objectDestructionRequest);
			}
		}

		/// <summary>
		/// Ids are assigned here, at enqueue time, so the aggregator's background dispatcher sends
		/// the request with them unchanged.
		/// </summary>
		public void EnqueueObjectDestructionRequest(ObjectDestructionRequest objectDestructionRequest)
		{
			objectDestructionRequest.SessionId = sessionId;
			objectDestructionRequest.ExchangeId = GetNextExchangeId();
			reverseChannelAggregator.EnqueueObjectDestructionRequest(objectDestructionRequest);
		}

		public CallResponse PerformCall(CallRequest callRequest)
		{
			callRequest.SessionId = sessionId;
			callRequest.ExchangeId = GetNextExchangeId();
			using (operationGuard.BeginOperation())
			{
				return reverseChannelAggregator.PerformCall(callRequest);
			}
		}

		public EventRegistrationResponse RegisterEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler eventInvocationHandler)
		{
			eventRegistrationRequest.SessionId = sessionId;
			eventRegistrationRequest.ExchangeId = GetNextExchangeId();
			using (operationGuard.BeginOperation())
			{
				return reverseChannelAggregator.RegisterEvent(eventRegistrationRequest, eventInvocationHandler);
			}
		}

		/// <summary>
		/// No session id is stamped here; the aggregator recovers it from its event manager when
		/// unregistering.
		/// </summary>
		public EventUnregistrationResponse UnregisterEvent(EventUnregistrationRequest eventUnregistrationRequest)
		{
			eventUnregistrationRequest.ExchangeId = GetNextExchangeId();
			using (operationGuard.BeginOperation())
			{
				return reverseChannelAggregator.UnregisterEvent(eventUnregistrationRequest);
			}
		}

		/// <summary>
		/// Interlocked.Increment keeps ids distinct when several threads send on the same channel
		/// at once; after int.MaxValue it wraps to int.MinValue rather than throwing.
		/// </summary>
		private int GetNextExchangeId()
		{
			return Interlocked.Increment(ref exchangeId);
		}
	}
}
