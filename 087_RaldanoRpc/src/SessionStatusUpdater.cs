/*
 * Exchanges session status updates with the other side over a logical stream in turns. Start
 * writes update 1 and launches a background loop that reads inbound updates. Each inbound update
 * names the last outbound id the other side has seen; when that matches the current id, the
 * pending next update is sent and a fresh one with id plus one begins collecting reports.
 * Fundamental inbound updates are deserialized and raised through the event, while confirmations
 * only drive the outbound side. AttachLogicalStream must come before Start, and Stop waits for the
 * loop, which ends when a read throws StreamStoppedException.
 */
using System;
using System.Threading.Tasks;

namespace Raldano.Rpc
{
    class SessionStatusUpdater : ISessionStatusUpdater
    {
        private ISessionStatusUpdateLogicalStream logicalStream;
        private readonly Serializer serializer;
        private object outboundUpdateLock;
        /// <summary>
        /// Last update sent and awaiting confirmation; swapped with nextOutboundUpdate only under
        /// outboundUpdateLock.
        /// </summary>
        private SessionStatusUpdate currentOutboundUpdate;
        // Marking the field 'protected' to avoid a warning 'Virtual member call in a constructor'.
        protected SessionStatusUpdate nextOutboundUpdate;
        private Task inboundUpdatePullTask;

        public string SessionId { get; }
        public event EventHandler<SessionStatusUpdate> InboundSessionStatusUpdateReceived;

        public SessionStatusUpdater(string sessionId)
        {
            this.SessionId = sessionId;
            this.serializer = new Serializer();
            this.outboundUpdateLock = new object();
        }

        public void AttachLogicalStream(ISessionStatusUpdateLogicalStream logicalStream)
        {
            this.logicalStream = logicalStream;
        }

        public void Start()
        {
            if (logicalStream == null)
            {
                throw new InvalidOperationException("Cannot start session status updater without logical stream.");
            }

            // Ids start at 1 because an id of zero marks a confirmation, so the first update
            // counts as fundamental.
            currentOutboundUpdate = new SessionStatusUpdate(SessionId, 1);
            nextOutboundUpdate = new SessionStatusUpdate(SessionId, 2);

            // The reader is started before the first write so that it is already running when the
            // other side replies.
            StartInboundUpdatePullTask();

            // The first message trick.
            var firstGrpcUpdate = serializer.SerializeSessionStatusUpdate(currentOutboundUpdate);

            // Only this write is unprompted; every later write happens in PushOutboundUpdates
            // after the current id is confirmed.
            logicalStream.Write(firstGrpcUpdate);
        }

        public void Stop()
        {
            // The null check allows Stop before Start; a read failure other than
            // StreamStoppedException is rethrown here as an AggregateException.
            inboundUpdatePullTask?.Wait();
        }

        public void ReportFinishedExchangeIds(OperationType operationType, params uint[] finishedExchangeIds)
        {
            lock (outboundUpdateLock)
            {
                // Reports go into the pending update, not the one in flight, and are sent with the
                // next push.
                nextOutboundUpdate.AddFinishedExchangeIds(operationType, finishedExchangeIds);
            }
        }

        public void ReportLastAsyncEventInvocationId(uint lastAsyncEventInvocationId)
        {
            lock (outboundUpdateLock)
            {
                // Overwrites, so only the last value reported before a push is sent.
                nextOutboundUpdate.LastAsyncEventInvocationId = lastAsyncEventInvocationId;
            }
        }

        private async Task PullInboundUpdatesAsync()
        {
            try
            {
                while (true)
                {
                    var grpcInboundUpdate = await logicalStream.ReadAsync();
                    // Updates are handled one at a time on the loop's thread, so a slow event
                    // handler delays further reads.
                    ProcessInboundUpdate(grpcInboundUpdate);
                }
            }
            catch (StreamStoppedException) { }
        }

        protected virtual void StartInboundUpdatePullTask()
        {
            inboundUpdatePullTask = Task.Run(() => PullInboundUpdatesAsync());
        }

        protected void ProcessInboundUpdate(Grpc.SessionStatusUpdate grpcInboundUpdate)
        {
            // Push available outbound data so the communication flow stays alive, but
            // do not immediately return, but proceed with caller side processing.
            PushOutboundUpdates(grpcInboundUpdate.LastSessionStatusUpdateId);

            // Confirmations, with id zero, never reach subscribers.
            if (grpcInboundUpdate.IsFundamental())
            {
                var inboundUpdate = serializer.DeserializeSessionStatusUpdate(grpcInboundUpdate);
                InboundSessionStatusUpdateReceived?.Invoke(this, inboundUpdate);
            }
        }

        private void PushOutboundUpdates(uint confirmedInboundUpdateId)
        {
            SessionStatusUpdate updateToReport = null;

            // Save current update status to serialize
            lock (outboundUpdateLock)
            {
                // Example: current is 1 and next is 2; an inbound update confirming 1 sends update
                // 2, after which current is 2 and next is 3. A stale confirmation of 1 repeated
                // later sends nothing.
                if (currentOutboundUpdate.SessionStatusUpdateId == confirmedInboundUpdateId)
                {
                    updateToReport = nextOutboundUpdate;

                    currentOutboundUpdate = nextOutboundUpdate;
                    nextOutboundUpdate = new SessionStatusUpdate(SessionId, currentOutboundUpdate.SessionStatusUpdateId + 1);
                }
            }

            // Serialization and writing happen outside the lock so that reporting callers are not
            // blocked during I/O.
            if (updateToReport != null)
            {
                var grpcOutboundUpdate = serializer.SerializeSessionStatusUpdate(updateToReport);
                logicalStream.Write(grpcOutboundUpdate);
            }
        }
    }
}
