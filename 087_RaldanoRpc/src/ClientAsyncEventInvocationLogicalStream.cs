/*
 * Filters incoming asynchronous event invocation requests so that, when the session supports
 * recovery, each request reaches the reader at most once. ReadAsync keeps pulling requests from
 * the base stream and passes each one to CheckInRequest. CheckInRequest asks the exchange tracker
 * for that request's state and accepts only IDs the tracker has not seen before. Each accepted ID
 * is marked finished and reported to the session's status updater as the highest finished ID in
 * sequence. Without recovery support, every request passes straight through and nothing is tracked
 * or reported.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Raldano.Rpc.Grpc;

namespace Raldano.Rpc
{
	internal class ClientAsyncEventInvocationLogicalStream: ClientLogicalStreamBase<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse>, IInboundLogicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse>
	{
		private readonly IInboundExchangeTracker<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> exchangeTracker;

		public ClientAsyncEventInvocationLogicalStream(IClientSessionResources clientSession,
													   Func<IUndirectedPhysicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse>> physicalStreamFactory,
													   CancellationToken cancellationToken)
			: base(clientSession, physicalStreamFactory, cancellationToken)
		{
			// The tracker is built with the session's recovery flag, which matches CheckInRequest:
			// the tracker is consulted only when recovery is supported.
			this.exchangeTracker = ExchangeTrackerFactory.CreateInboundExchangeTracker<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse>(clientSession.IsRecoverySupported);
		}

		public override async Task<Grpc.EventInvocationRequest> ReadAsync()
		{
			Grpc.EventInvocationRequest request;

			// Requests rejected as already seen are dropped silently and the loop waits for the
			// next one, so the caller only receives requests it should process.
			do
			{
				request = await base.ReadAsync();
			}
			while (!this.CheckInRequest(request));

			return request;
		}

		private bool CheckInRequest(Grpc.EventInvocationRequest request)
		{
			if (!this.clientSession.IsRecoverySupported)
			{
				return true;
			}

			var exchangeId = request.EventInvocationId;

			ITrackedExchange<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> trackedExchange;
			TrackedExchangeState trackedExchangeState = this.exchangeTracker.StartTrackingExchange(exchangeId, request, out trackedExchange);

			// A new ID is marked finished as soon as it is accepted, before the caller handles it,
			// so the reported ID advances as requests are handed out.
			if (trackedExchangeState == TrackedExchangeState.ToBeProcessed)
			{
				/* New exchange to be processed. */

				this.exchangeTracker.MarkExchangeAsFinished(exchangeId);

				this.NotifyLastAsyncEventInvocationId(this.exchangeTracker.HighestFinishedExchangeIdInSequence);

				return true;
			}
			else if (trackedExchangeState == TrackedExchangeState.BeingProcessed)
			{
				/* Exchange currently being processed. */

				// Nothing left to be done.
				return false;
			}
			else if (trackedExchangeState == TrackedExchangeState.Finished)
			{
				/* Exchange already finished. */

				// Nothing left to be done.
				return false;
			}
			else
			{
				// Any other tracker state is unexpected for an inbound request, so reading stops
				// with an exception.
				throw new InvalidOperationException($"Cannot check in request for exchange '{exchangeId}' in a state of '{trackedExchangeState}'. Stream: '{GetType().Name}'.");
			}
		}

		private void NotifyLastAsyncEventInvocationId(uint lastAsyncEventInvocationId)
		{
			/* Current state: The remote end is being informed about the highest ID of a successfully finished
			 * async event invocation in the current session, shortly after finishing each request.
			 */

			if (this.clientSession.IsRecoverySupported)
			{
				this.clientSession.StatusUpdater.ReportLastAsyncEventInvocationId(lastAsyncEventInvocationId);
			}
		}
	}
}
