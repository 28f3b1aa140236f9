/*
 * Tracks the reverse event streams and event registrations of all sessions. For each session it
 * keeps at most one synchronous and one asynchronous stream id, and for each registration id it
 * keeps the session, stream and invocation handler. RegisterEvent stores a handler,
 * InvokeSyncEvent and InvokeAsyncEvent look it up by the request's registration id and run it, and
 * UnregisterEvent or UnregisterEventStream remove entries. One lock guards the two stream maps and
 * another guards the registration table; no method holds both at once.
 */
using System.Collections.Generic;
using System.Linq;
using Raldano.Exceptions.Infrastructure;

namespace Raldano.Rpc
{
    internal class ReverseChannelEventManager
    {
        /// <summary>
        /// Guards both per-session stream maps together, while registeredEventsDataGuard guards
        /// only the registration table.
        /// </summary>
        private object eventStreamIdsPerSessionGuard;
        private object registeredEventsDataGuard;
        /// <summary>
        /// Holds one id per session and mode, so a second RegisterEventStream for the same session
        /// overwrites the first.
        /// </summary>
        private Dictionary<string, int> syncEventStreamIdsPerSession;
        private Dictionary<string, int> asyncEventStreamIdsPerSession;
        private Dictionary<int, RegisteredEventData> registeredEventsData;

        public ReverseChannelEventManager()
        {
            eventStreamIdsPerSessionGuard = new object();
            registeredEventsDataGuard = new object();
            syncEventStreamIdsPerSession = new Dictionary<string, int>();
            asyncEventStreamIdsPerSession = new Dictionary<string, int>();
            registeredEventsData = new Dictionary<int, RegisteredEventData>();
        }

        public void RegisterEventStream(string sessionId, int streamId, EventMode eventMode)
        {
            lock (eventStreamIdsPerSessionGuard)
            {
                if (eventMode == EventMode.Synchronous)
                    syncEventStreamIdsPerSession[sessionId] = streamId;
                else
                    asyncEventStreamIdsPerSession[sessionId] = streamId;
            }
        }

        public void UnregisterEventStream(string sessionId, int streamId, EventMode eventMode)
        {
            // Removes every registration of the session that uses this stream.
            lock (registeredEventsDataGuard)
            {
                // The matching keys are materialised with ToList before any Remove, so the
                // dictionary is not changed while the query is still enumerating it.
                var keys = registeredEventsData
                    .Where(kvp => kvp.Value.EventStreamId == streamId && kvp.Value.SessionId == sessionId)
                    .Select(kvp => kvp.Key).ToList();
                foreach (var key in keys)
                    registeredEventsData.Remove(key);
            }
            lock (eventStreamIdsPerSessionGuard)
            {
                // The entry is removed by session and mode alone; streamId is not compared, so
                // whatever id is stored for that mode is dropped.
                if (eventMode == EventMode.Synchronous)
                    syncEventStreamIdsPerSession.Remove(sessionId);
                else
                    asyncEventStreamIdsPerSession.Remove(sessionId);
            }
        }

        public int GetEventStreamId(string sessionId, EventMode eventMode)
        {
            var eventStreamIdsPerSession =
                eventMode == EventMode.Synchronous ? syncEventStreamIdsPerSession : asyncEventStreamIdsPerSession;
            lock (eventStreamIdsPerSessionGuard)
            {
                if (eventStreamIdsPerSession.ContainsKey(sessionId))
                    return eventStreamIdsPerSession[sessionId];
            }
            // Reached when the session has no stream of that mode, for example before
            // RegisterEventStream or after UnregisterEventStream.
            throw new InfrastructureException("Failed to get reverse event stream identifier for session: " + sessionId + ".");
        }
        
        public void RegisterEvent(EventRegistrationRequest request, int registrationId, EventInvocationHandler eventInvocationHandler)
        {
            // Built before the lock is taken, so only the duplicate check and the insert are
            // serialised; IsSynchronous is true only for EventMode.Synchronous.
            var registeredEventData = new RegisteredEventData
                { EventStreamId = request.EventStreamId, SessionId = request.SessionId, RegistrationId = registrationId, Handler = eventInvocationHandler, IsSynchronous = request.EventMode == EventMode.Synchronous };
                
            lock (registeredEventsDataGuard)
            {
                // A duplicate id throws and leaves the existing registration untouched.
                if (registeredEventsData.ContainsKey(registrationId))
                    throw new InfrastructureException("Reverse event already registered. EventRegistrationId = " + registrationId);
                registeredEventsData[registrationId] = registeredEventData;
            }
        }
        
        /// <summary>
        /// Returns the session id of the removed registration; an unknown id throws and changes
        /// nothing.
        /// </summary>
        public string UnregisterEvent(EventUnregistrationRequest request)
        {
            string sessionId;
            lock (registeredEventsDataGuard)
            {
                if (!registeredEventsData.ContainsKey(request.EventRegistrationId))
                    throw new InfrastructureException("Reverse event not registered. EventRegistrationId: " +
                                                      request.EventRegistrationId);
                sessionId = registeredEventsData[request.EventRegistrationId].SessionId;
                registeredEventsData.Remove(request.EventRegistrationId);
            }
            return sessionId;
        }
        
        public EventInvocationResponse InvokeSyncEvent(EventInvocationRequest request)
        {
            var handler = GetHandler(request);
            return handler.Invoke(request);
        }

        /// <summary>
        /// The handler's response is discarded here; only InvokeSyncEvent returns it.
        /// </summary>
        public void InvokeAsyncEvent(EventInvocationRequest request)
        {
            var handler = GetHandler(request);
            handler.Invoke(request);
        }
        
        /// <summary>
        /// Only the lookup runs under the lock; the caller invokes the returned handler after the
        /// lock is released.
        /// </summary>
        private EventInvocationHandler GetHandler(EventInvocationRequest request)
        {
            lock (registeredEventsDataGuard)
            {
                if (registeredEventsData.ContainsKey(request.EventRegistrationId))
                    return registeredEventsData[request.EventRegistrationId].Handler;
            }
            // An id with no registration, such as one already unregistered, gets a handler that
            // ignores its request and returns an empty response instead of throwing.
            return r =>
            {
                return new EventInvocationResponse();
            };
        }
        
        private class RegisteredEventData
        {
            public string SessionId;
            public int EventStreamId;
            public int RegistrationId;
            public bool IsSynchronous;
            public EventInvocationHandler Handler;
        }
    }
}
