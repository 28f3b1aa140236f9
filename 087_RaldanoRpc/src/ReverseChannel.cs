/*
 * Acts as a channel bound to one session and forwards destruction, call and event requests to a
 * shared ReverseChannelAggregator. Each request is stamped with the session identifier before it
 * is forwarded. The service address and primary object creation are not supported and throw.
 * Guarded operations run inside an operation guard that is started in the constructor. Disconnect
 * only stops that guard and does not notify the aggregator.
 */
using Grpc.Core;
using Raldano.Rpc.Grpc;
using System;

namespace Raldano.Rpc
{
    internal class ReverseChannel : IChannel
    {
        public ReverseChannel(string sessionId, ReverseChannelAggregator reverseChannelAggregator)
        {
            this.sessionId = sessionId;
            this.reverseChannelAggregator = reverseChannelAggregator;

            // StartOperations runs here, so the channel needs no separate initialization step
            // before use.
            operationGuard = new OperationGuard("Reverse channel is not initialized.");

            operationGuard.StartOperations();
        }

        /// <summary>
        /// Always throws; callers must not read this property on a reverse channel.
        /// </summary>
        public string ServiceAddress => throw new InvalidOperationException("Cannot provide service address for reverse channel.");

        public string SessionId => sessionId;

        public void Disconnect()
        {
            operationGuard.StopOperations("Reverse channel has been disconnected.");
        }

        public ObjectCreationResponse CreateObject(ObjectCreationRequest objectCreationRequest)
        {
            throw new InvalidOperationException("Cannot create primary object via reverse channel.");
        }

        public ObjectDestructionResponse DestroyObject(ObjectDestructionRequest objectDestructionRequest)
        {
            // The session id is set before the guard is entered, so the caller's request object is
            // changed even if the guarded call does not proceed.
            objectDestructionRequest.SessionId = sessionId;

            using (operationGuard.BeginOperation())
            {
                return reverseChannelAggregator.DestroyObject(objectDestructionRequest);
            }
        }

        public void EnqueueObjectDestructionRequest(ObjectDestructionRequest objectDestructionRequest)
        {
            // Unlike the other forwarding methods, this one does not enter the operation guard, so
            // Disconnect has no effect on it.
            objectDestructionRequest.SessionId = sessionId;

            reverseChannelAggregator.EnqueueObjectDestructionRequest(objectDestructionRequest);
        }

        public CallResponse PerformCall(CallRequest callRequest)
        {
            callRequest.SessionId = sessionId;

            using (operationGuard.BeginOperation())
            {
                return reverseChannelAggregator.PerformCall(callRequest);
            }
        }

        public EventRegistrationResponse RegisterEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler eventInvocationHandler)
        {
            eventRegistrationRequest.SessionId = sessionId;

            using (operationGuard.BeginOperation())
            {
                return reverseChannelAggregator.RegisterEvent(eventRegistrationRequest, eventInvocationHandler);
            }
        }

        public EventUnregistrationResponse UnregisterEvent(EventUnregistrationRequest eventUnregistrationRequest)
        {
            eventUnregistrationRequest.SessionId = sessionId;

            using (operationGuard.BeginOperation())
            {
                // The aggregator receives the session id both as a separate argument and on the
                // request.
                return reverseChannelAggregator.UnregisterEvent(sessionId, eventUnregistrationRequest);
            }
        }

        private readonly string sessionId;
        private readonly ReverseChannelAggregator reverseChannelAggregator;
        private readonly OperationGuard operationGuard;
    }
}
