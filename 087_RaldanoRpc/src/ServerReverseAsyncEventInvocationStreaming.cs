/*
 * Reads asynchronous event invocation requests arriving on a session's inbound stream. Each read
 * pulls requests from the attached physical stream until one is accepted. Without recovery, every
 * request is accepted. With recovery, repeated invocation IDs are skipped, and each new one is
 * marked finished at once while the highest finished ID in sequence is reported to the session's
 * status updater. The trunk registers this stream type under the BeginEventInvocations method and
 * creates one per session.
 */
using Raldano.Rpc.Grpc;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Raldano.Rpc
{
    internal class ServerReverseAsyncEventInvocationLogicalStream : ServerLogicalStreamBase<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse>, IServerInboundLogicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse>
    {
        private readonly IInboundExchangeTracker<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> exchangeTracker;

        public ServerReverseAsyncEventInvocationLogicalStream(IServerSessionResources session, CancellationToken cancellationToken)
            : base(session, cancellationToken)
        {
            // The tracker is created with the recovery flag; CheckInRequest consults it only when
            // recovery is supported.
            this.exchangeTracker = ExchangeTrackerFactory.CreateInboundExchangeTracker<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse>(IsRecoverySupported);
        }

        /// <summary>
        /// Exposes the base attach operation publicly with the inbound physical stream type.
        /// </summary>
        public void AttachPhysicalStream(IInboundPhysicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> physicalStream)
        {
            base.AttachPhysicalStream(physicalStream);
        }

        public override async Task<Grpc.EventInvocationRequest> ReadAsync()
        {
            Grpc.EventInvocationRequest request;
            // Loops past rejected requests, so callers only see accepted ones; without recovery
            // the first read is returned.
            do
                request = await base.ReadAsync();
            while (CheckInRequest(request) == false);

            return request;
        }

        private bool CheckInRequest(Grpc.EventInvocationRequest request)
        {
            if (!IsRecoverySupported)
                return true;

            // The invocation ID is the tracking key, so a resent request with the same ID is
            // recognised as a repeat.
            uint eventInvocationId = request.EventInvocationId;

            TrackedExchangeState state = exchangeTracker.StartTrackingExchange(eventInvocationId, request, out ITrackedExchange<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> trackedExchange);
            if (state == TrackedExchangeState.ToBeProcessed)
            {
                // The exchange is marked finished on check-in, before the caller handles the
                // request, so a later copy counts as already finished.
                exchangeTracker.MarkExchangeAsFinished(eventInvocationId);
                NotifyLastAsyncEventInvocationId(exchangeTracker.HighestFinishedExchangeIdInSequence);
                return true;
            }
            else if (state == TrackedExchangeState.BeingProcessed)
                return false;
            else if (state == TrackedExchangeState.Finished)
            {
                // Ignore duplicated requests.
                return false;
            }
            else
            {
                throw new InvalidOperationException($"Cannot check in request for exchange '{eventInvocationId}' in a state of '{state}'. Stream: '{GetType().Name}'.");
            }
        }

        private void NotifyLastAsyncEventInvocationId(uint lastAsyncEventInvocationId)
        {
            if (IsRecoverySupported)
                session.StatusUpdater.ReportLastAsyncEventInvocationId(lastAsyncEventInvocationId);
        }
    }

    internal class ServerReverseAsyncEventInvocationLogicalStreamTrunk : ServerInboundLogicalStreamTrunk<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse>
    {
        public ServerReverseAsyncEventInvocationLogicalStreamTrunk(IServerSessionController sessionController, IServerInboundPhysicalStreamFactory<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> physicalStreamFactory)
            : base("BeginEventInvocations", sessionController, physicalStreamFactory)
        {
        }

        protected override IServerInboundLogicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> CreateLogicalStream(IServerSessionResources session, CancellationToken cancellationToken)
        {
            return new ServerReverseAsyncEventInvocationLogicalStream(session, cancellationToken);
        }
    }
}
