using System;
using System.Threading;
using System.Threading.Tasks;
using Nito.AsyncEx;

namespace Raldano.Rpc
{
    /// <summary>
    /// Represents an outbound client-side logical stream, which deals with discrete
    /// messages, each operation during which consists of one request followed by a response.
    /// </summary>
    /// <typeparam name="TRequest">Message type to be sent.</typeparam>
    /// <typeparam name="TResponse">Message type to be received.</typeparam>
    internal class ClientDiscreteOutboundLogicalStream<TRequest, TResponse> : IOutboundLogicalStream<TRequest, TResponse>
    {
        /// <summary>
        /// The session supplies the recovery strategy, the recovery-support flag and the status
        /// updater used after each exchange.
        /// </summary>
        private readonly IClientSessionResources clientSession;
        private readonly IClientPhysicalCallExecutor<TRequest, TResponse> physicalCallExecutor;
        private readonly OperationType operationType;
        private readonly Func<TRequest, uint> requestExchangeIdSelector;
        private readonly Action<TRequest, uint> requestExchangeIdModifier;
        /// <summary>
        /// Guards the stop fields so that concurrent stop requests record only the first reason,
        /// explanation and exception.
        /// </summary>
        protected readonly AsyncMonitor stateMonitor;
        private bool isStopped;
        private StreamStopReason stopReason;
        private string stopExplanation;
        private Exception originalStopException;
        private readonly SequenceNumberGenerator exchangeIdGenerator;
        /// <summary>
        /// Cancelled once on stop; it is never reset, so after a stop any later retry delay fails
        /// straight away.
        /// </summary>
        private readonly CancellationTokenSource cancellationTokenSource;       // Allows to cancel pending delays and recoveries.

        /// <summary>
        /// Configures a client-side outbound logical stream to process messages in discrete
        /// manner: no continuous streaming, only separate messages.
        /// </summary>
        /// <param name="clientSession">Client session resources to be used during exchanges.</param>
        /// <param name="physicalCallExecutor">Provides implementation of the physical call facility.</param>
        public ClientDiscreteOutboundLogicalStream(IClientSessionResources clientSession, IClientPhysicalCallExecutor<TRequest, TResponse> physicalCallExecutor)
        {
            this.clientSession = clientSession;
            this.physicalCallExecutor = physicalCallExecutor;
            // The operation type comes from the request type alone and labels the finished
            // exchange IDs reported to the status updater.
            this.operationType = OperationTypeHelper.DetermineOperationType(typeof(TRequest), EventMode.Unknown);
            this.requestExchangeIdSelector = MessageExchangeIdSelectorPool.GetSelector<TRequest>();
            this.requestExchangeIdModifier = MessageExchangeIdModifierPool.GetModifier<TRequest>();
            this.stateMonitor = new AsyncMonitor();
            this.exchangeIdGenerator = new SequenceNumberGenerator();
            this.cancellationTokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// Gets identifier of the session.
        /// </summary>
        public string SessionId
        {
            get { return clientSession.SessionId; }
        }

        /// <summary>
        /// Gets fired when the logical stream has been stopped.
        /// </summary>
        public event EventHandler<StreamStoppedEventArgs> Stopped;

        /// <summary>
        /// Starts the logical stream. Must be called prior to initiation of any exchanges.
        /// </summary>
        public void Start()
        {
            // Currently, a logical stream initializes in running state.
        }

        /// <summary>
        /// Stops the logical stream. It is not allowed to initiate exchanges on a stopped stream.
        /// </summary>
        public void Stop()
        {
            StopInternally(StreamStopReason.Cancellation, "External stop request was received.");
        }

        /// <summary>
        /// Performs an exchange, i.e. call with single request/single response.
        /// </summary>
        /// <param name="request">Request to be sent.</param>
        /// <returns>Response to be received.</returns>
        public TResponse PerformExchange(TRequest request)
        {
            // Each exchange gets a fresh ID, written into the request before sending so that every
            // retry of this request carries the same ID.
            var exchangeId = (uint) exchangeIdGenerator.GenerateSequenceNumber();
            // Set ExchangeId for outgoing request
            requestExchangeIdModifier(request, exchangeId);

            try
            {
                using (var envelope = new AsyncEnvelope())
                {
                    // This blocks the calling thread until the async call ends; the envelope
                    // brackets that synchronous wait.
                    TResponse response = PerformLogicalCallAsync(request).Complete(envelope);

                    // If there were no exceptions thrown during the call, i.e. exchange finished to completion,
                    // notify status updater that this exchange ID is finished.
                    NotifyExchangeCompletion(request);
                    // Completion is reported only on success; a failed exchange throws before
                    // reaching the report and is never reported as finished.
                    return response;
                }
            }
            catch (StreamStoppedException e)
            {
                // The first stop wins, so the exception rethrown below may carry an earlier stop
                // reason instead of the one just caught.
                StopInternally(e.Reason, "The underlying stream was stopped.", e);

                // Throw exception but be sure that exception is of the type StreamStoppedException, not its ancestor.
                throw new StreamStoppedException(stopReason, stopExplanation, originalStopException);
            }
        }

        /// <summary>
        /// Interprets the session status update received for the session associated with
        /// this logical stream.
        /// </summary>
        /// <param name="sessionStatusUpdate">Session status update to be processed.</param>
        public void ProcessInboundSessionStatusUpdate(SessionStatusUpdate sessionStatusUpdate)
        {
            // Does not need to do anything, as for outbound only exchanges the acknowledgement
            //  was received prior to exchange performance.
        }

        private void NotifyExchangeCompletion(TRequest request)
        {
            // Finished IDs are reported only when the session supports recovery, because only then
            // does the peer track them.
            if (clientSession.IsRecoverySupported)
            {
                // The ID is read back from the request and so matches the one assigned when the
                // exchange began.
                var exchangeId = requestExchangeIdSelector(request);
                clientSession.StatusUpdater.ReportFinishedExchangeIds(operationType, new [] { exchangeId });
            }
        }

        // An entry point into the logical client call. It deals with physical call execution, transport errors recovery and
        // notification about completeness.
        private async Task<TResponse> PerformLogicalCallAsync(TRequest request)
        {
            // Counts failed attempts; the first transport error asks the strategy about step 1,
            // the next about step 2, and so on.
            int recoveryStepNumber = 0;
            while (true)
            {
                try
                {
                    // Generic recovery procedure tells that we MUST attempt recovery, even if we in unknown state, i.e.
                    // before getting first acknowledgement.
                    return await physicalCallExecutor.PerformPhysicalCall(request);
                }
                catch (TransportException transportException)
                {
                    // Try to attempt recovery
                    bool shouldAttemptNextStep;
                    int nextStepDelay;
                    // For example, a strategy allowing three steps makes the fourth transport
                    // error stop the stream with RecoveryFailure.
                    clientSession.RecoveryStrategy.DetermineNextStep(++recoveryStepNumber, out shouldAttemptNextStep, out nextStepDelay);
                    if (shouldAttemptNextStep == false)
                    {
                        // There's no hope, give up.
                        throw new StreamStoppedException(StreamStopReason.RecoveryFailure, "Transport error(s) occurred during the call and the operation could not be recovered.", transportException);
                    }

                    // It is still a hope, wait before performing next attempt.
                    try
                    {
                        await Task.Delay(nextStepDelay, cancellationTokenSource.Token);
                    }
                    catch (OperationCanceledException delayCanceledException)
                    {
                        // Task was cancelled while waiting before the next attempt
                        throw new StreamStoppedException(StreamStopReason.Cancellation, "Operation has been cancelled.", delayCanceledException);
                    }
                }
                catch (UnrecoverableTransportException unrecoverableSessionException)
                {
                    // This error skips the recovery strategy and is not retried.
                    throw new StreamStoppedException(StreamStopReason.UnrecoverableTransportError, "An unrecoverable transport error has been encountered.", unrecoverableSessionException);
                }
                catch (OperationCanceledException operationCanceledException)
                {
                    // Task was cancelled
                    throw new StreamStoppedException(StreamStopReason.Cancellation, "Operation has been cancelled.", operationCanceledException);
                }
            }
        }

        /// <summary>
        /// Stops the stream, reporting the specified reason.
        /// </summary>
        private void StopInternally(StreamStopReason reason, string explanation = null, Exception originalException = null)
        {
            // Synchronize with any possibly pending requests that may want to make use of this stream.
            using (stateMonitor.Enter())
            {
                // If stream has been already stopped, there is nothing further to do
                if (isStopped == true)
                    return;

                // These fields are set under the monitor before the token is cancelled, so a
                // canceled retry delay finds the stop reason already recorded.
                isStopped = true;
                stopReason = reason;
                stopExplanation = explanation;
                originalStopException = originalException;

                // If any pending exchanges are waiting for responses, interrupt them with cause
                stateMonitor.PulseAll();
            }

            // Interrupt pending sleeps and/or backoffs as local state is no longer operational
            cancellationTokenSource.Cancel();

            // Notify possible subscribers about stream being terminated
            InvokeStoppedEvent(stopReason);
        }

        /// <summary>
        /// Invokes event on all registered subscribers.
        /// </summary>
        private void InvokeStoppedEvent(StreamStopReason reason)
        {
            // Raised outside the monitor, so handlers can call back into the stream without
            // holding its lock.
            Stopped?.Invoke(this, new StreamStoppedEventArgs(clientSession.SessionId){Reason = reason});
        }
    }
}
