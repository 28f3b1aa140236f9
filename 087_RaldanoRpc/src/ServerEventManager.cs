/*
 * Keeps the server's table of event registrations and routes event invocations back to the
 * registering client. Registration picks the session's synchronous or asynchronous outbound
 * logical stream by event mode and hands InvokeEvent to the service as the callback. On success,
 * it records the session, mode and stream under the registration ID the service returned. When the
 * service later calls InvokeEvent, the request is serialized, exchanged over the recorded stream
 * and the reply deserialized. Entries leave the table before the service is asked to drop them,
 * either one at a time or for every registration of a session.
 */
using Raldano.Rpc.Grpc;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Raldano.Exceptions.Infrastructure;

namespace Raldano.Rpc
{
    internal class ServerEventManager
    {
        private readonly IServerSessionController sessionController;
        private readonly IService service;
        private readonly ServerAsyncEventInvocationLogicalStreamTrunk asyncEventInvocationLogicalStreamTrunk;
        private readonly ServerOutboundLogicalStreamTrunk<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> syncEventInvocationLogicalStreamTrunk;

        /// <summary>
        /// Keyed by the registration ID the service assigns; shared by registration, unregistration
        /// and invocation.
        /// </summary>
        private readonly ConcurrentDictionary<int, RegisteredEventData> registeredEvents;
        private readonly Serializer serializer;

        public ServerEventManager(IServerSessionController sessionController, IService service, ServerAsyncEventInvocationLogicalStreamTrunk asyncEventInvocationLogicalStreamTrunk, ServerOutboundLogicalStreamTrunk<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> syncEventInvocationLogicalStreamTrunk)
        {
            this.sessionController = sessionController;
            this.service = service;
            this.asyncEventInvocationLogicalStreamTrunk = asyncEventInvocationLogicalStreamTrunk;
            this.syncEventInvocationLogicalStreamTrunk = syncEventInvocationLogicalStreamTrunk;
            this.registeredEvents = new ConcurrentDictionary<int, RegisteredEventData>();
            this.serializer = new Serializer();
        }

        public EventRegistrationResponse RegisterEvent(EventRegistrationRequest eventRegistrationRequest)
        {
            // An unset event mode defaults to asynchronous.
            if (eventRegistrationRequest.EventMode == default(EventMode))
                eventRegistrationRequest.EventMode = EventMode.Asynchronous;

            OperationPermit permit;
            IServerSessionResources session;
            // The stream lookup, the service registration and the table update all happen while
            // the session-based operation permit is held.
            using (permit = sessionController.BeginSessionBasedOperation(eventRegistrationRequest.SessionId, out session))
            {
                bool isSync = eventRegistrationRequest.EventMode == EventMode.Synchronous;

                // The stream is chosen before the service registers the event, so the recorded
                // entry points at the trunk matching its mode.
                IServerOutboundLogicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> eventInvocationStream = isSync
                    ? syncEventInvocationLogicalStreamTrunk.GetLogicalStream(eventRegistrationRequest.SessionId)
                    : asyncEventInvocationLogicalStreamTrunk.GetLogicalStream(eventRegistrationRequest.SessionId);

                EventRegistrationResponse eventRegistrationResponse = service.RegisterEvent(eventRegistrationRequest, InvokeEvent);
                if (eventRegistrationResponse.IsSuccess)
                {
                    int eventRegistrationId = eventRegistrationResponse.EventRegistrationId;
                    RegisteredEventData registeredEventData = new RegisteredEventData
                    {
                        SessionId = eventRegistrationRequest.SessionId,
                        RegistrationId = eventRegistrationId,
                        Mode = eventRegistrationRequest.EventMode,
                        InvocationStream = eventInvocationStream
                    };

                    registeredEvents.TryAdd(eventRegistrationId, registeredEventData);
                }

                return eventRegistrationResponse;
            }
        }

        public EventUnregistrationResponse UnregisterEvent(EventUnregistrationRequest eventUnregistrationRequest)
        {
            // The entry must exist and belong to the caller's session. Removal uses the key/value
            // pair, so it succeeds only if the entry is still the one just read, and of two racing
            // callers only one gets past. Each failure yields the same not-registered error.
            if (!registeredEvents.TryGetValue(eventUnregistrationRequest.EventRegistrationId, out RegisteredEventData registirationData)
                || registirationData.SessionId != eventUnregistrationRequest.SessionId
                || !((ICollection<KeyValuePair<int, RegisteredEventData>>)registeredEvents).Remove(new KeyValuePair<int, RegisteredEventData>(eventUnregistrationRequest.EventRegistrationId, registirationData)))
                throw new InfrastructureException($"No event is registered for registration ID '{eventUnregistrationRequest.EventRegistrationId}'.");

            OperationPermit permit;
            IServerSessionResources session;
            // The permit is taken for the session stored with the registration, which the check
            // above has shown equals the requested one.
            using (permit = sessionController.BeginSessionBasedOperation(registirationData.SessionId, out session))
            {
                EventUnregistrationResponse eventUnregistrationResponse = service.UnregisterEvent(eventUnregistrationRequest);
                return eventUnregistrationResponse;
            }
        }

        public void UnregisterEventsForSession(IServerSessionResources session)
        {
            // ConcurrentDictionary.Values returns a snapshot, so removing entries inside the loop
            // does not disturb the enumeration.
            foreach (RegisteredEventData e in registeredEvents.Values.Where(e => e.SessionId == session.SessionId))
            {
                // The entry is removed before the service is told, so an invocation arriving
                // meanwhile finds no registration and gets an empty response.
                registeredEvents.TryRemove(e.RegistrationId, out RegisteredEventData foo);

                EventUnregistrationRequest request = new EventUnregistrationRequest
                {
                    SessionId = session.SessionId,
                    EventRegistrationId = e.RegistrationId
                };

                service.UnregisterEvent(request);
            }
        }

        /// <summary>
        /// Passed to the service as the invocation callback. An unknown registration ID, a stopped
        /// stream or an infrastructure failure all yield a new default EventInvocationResponse;
        /// other exceptions reach the service.
        /// </summary>
        private EventInvocationResponse InvokeEvent(EventInvocationRequest eventInvocationRequest)
        {
            if (registeredEvents.TryGetValue(eventInvocationRequest.EventRegistrationId, out RegisteredEventData registeredEventData))
            {
                Grpc.EventInvocationRequest grpcRequest = serializer.SerializeEventInvocationRequest(eventInvocationRequest);

                try
                {
                    // Sends the request on the registration's stream and returns the matching
                    // reply.
                    Grpc.EventInvocationResponse grpcResponse = registeredEventData.InvocationStream.PerformExchange(grpcRequest);

                    EventInvocationResponse response = serializer.DeserializeEventInvocationResponse(grpcResponse);
                    return response;
                }
                catch (StreamStoppedException)
                {
                }
                catch (InfrastructureException)
                {
                }
            }

            return new EventInvocationResponse();
        }

        /// <summary>
        /// One registration as recorded at registration time; Mode is stored, but invocation
        /// routing uses only InvocationStream.
        /// </summary>
        private class RegisteredEventData
        {
            public string SessionId { get; set; }
            public int RegistrationId { get; set; }
            public EventMode Mode { get; set; }
            public IServerOutboundLogicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> InvocationStream { get; set; }
        }
    }
}
