/*
 * Receives reverse event invocation requests from clients and dispatches them to handlers
 * registered per session and registration id. For each session, PrepareTransportElementsForSession
 * opens one logical stream on the async trunk and one on the sync trunk, and starts a pull loop
 * for each that copies incoming requests into the matching AsyncCollection queue. Start creates
 * two processors, one per queue, that take requests and run PerformLocalEventInvocation on them.
 * For async requests the response is dropped; for sync requests it is written back on the stream
 * the request arrived on. The registration dictionary and its lock are shared by registration,
 * unregistration, session cleanup and invocation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nito.AsyncEx;
using Raldano.Exceptions.Infrastructure;

namespace Raldano.Rpc
{
    /// <summary>
    /// The server side reverse event manager.
    /// </summary>
    internal class ServerReverseEventManager
    {
        /// <summary>
        /// Supplied by the constructor and stored here, but no method shown reads it.
        /// </summary>
        private readonly IServerSessionController sessionController;
        /// <summary>
        /// Converts between the Grpc wire messages and the EventInvocationRequest and
        /// EventInvocationResponse objects that handlers use.
        /// </summary>
        private readonly Serializer serializer;

        /// <summary>
        /// Guards every read and write of registeredEventsData, including the handler call made
        /// during invocation.
        /// </summary>
        private object registeredEventsDataLock;
        /// <summary>
        /// Keyed by session id, a colon and the registration id; for example, session "s1" with
        /// registration 7 gives the key "s1:7", so the same id can be registered in different
        /// sessions.
        /// </summary>
        private Dictionary<string, RegisteredEventData> registeredEventsData;

        /// <summary>
        /// Each trunk holds one inbound logical stream per session; CleanupSessionData releases
        /// both trunks' streams for a session.
        /// </summary>
        private readonly ServerInboundLogicalStreamTrunk<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> asyncEventInvocationLogicalStreamTrunk;
        private readonly ServerInboundLogicalStreamTrunk<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> syncEventInvocationLogicalStreamTrunk;

        /// <summary>
        /// Each queue has one producer per session (its pull loop) and a single consumer (its
        /// processor).
        /// </summary>
        private AsyncCollection<EventInvocationRequestData> asyncEventInvocationRequests;
        private AsyncCollection<EventInvocationRequestData> syncEventInvocationRequests;

        /// <summary>
        /// Left null until Start runs.
        /// </summary>
        private IContinuousTaskProcessor asyncEventInvocationRequestProcessor;
        private IContinuousTaskProcessor syncEventInvocationRequestProcessor;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sessionController">The session controller.</param>
        /// <param name="asyncEventInvocationLogicalStreamTrunk">The async event invocation logical stream trunk.</param>
        /// <param name="syncEventInvocationLogicalStreamTrunk">The sync event invocation logical stream trunk.</param>
        public ServerReverseEventManager(IServerSessionController sessionController, ServerInboundLogicalStreamTrunk<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> asyncEventInvocationLogicalStreamTrunk, ServerInboundLogicalStreamTrunk<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> syncEventInvocationLogicalStreamTrunk)
        {
            this.sessionController = sessionController;
            this.asyncEventInvocationLogicalStreamTrunk = asyncEventInvocationLogicalStreamTrunk;
            this.syncEventInvocationLogicalStreamTrunk = syncEventInvocationLogicalStreamTrunk;

            serializer = new Serializer();

            registeredEventsDataLock = new object();
            registeredEventsData = new Dictionary<string, RegisteredEventData>();

            asyncEventInvocationRequests = new AsyncCollection<EventInvocationRequestData>();
            syncEventInvocationRequests = new AsyncCollection<EventInvocationRequestData>();
        }

        /// <summary>
        /// Starts the server reverse event manager.
        /// </summary>
        public void Start()
        {
            // The continuous task is given the processor's context and awaits the next queued
            // request through its cancellation token.
            asyncEventInvocationRequestProcessor = new ContinuousTaskProcessor(1, true, "RpcReverseAsyncEventInvocationThread[S]");
            asyncEventInvocationRequestProcessor.AddContinuousTask(ProcessNextAsyncEventInvocationRequestAsync);
            asyncEventInvocationRequestProcessor.Start();

            // The sync queue has a separate processor, so slow sync handlers do not hold up async
            // events, and the reverse is true as well.
            syncEventInvocationRequestProcessor = new ContinuousTaskProcessor(1, true, "RpcReverseSyncEventInvocationThread[S]");
            syncEventInvocationRequestProcessor.AddContinuousTask(ProcessNextSyncEventInvocationRequestAsync);
            syncEventInvocationRequestProcessor.Start();
        }

        /// <summary>
        /// Stops the server reverse event manager.
        /// </summary>
        public void Stop()
        {
            // Start must have run first, because the processors are created there.
            asyncEventInvocationRequestProcessor.Stop();
            syncEventInvocationRequestProcessor.Stop();
        }

        /// <summary>
        /// Prepares the transport elements for Http2Session.
        /// </summary>
        /// <param name="session">The session.</param>
        public void PrepareTransportElementsForSession(IServerSessionResources session)
        {
            // Both streams have to exist for each session; without them, that session's requests
            // are never read.
            AddAsyncEventInvocationLogicalStream(session);
            AddSyncEventInvocationLogicalStream(session);
        }

        /// <summary>
        /// Registers a reverse event.
        /// </summary>
        /// <param name="eventRegistrationRequest">The event registration request.</param>
        /// <param name="eventRegistrationId">The event registration id.</param>
        /// <param name="eventInvocationHandler">The event response handler.</param>
        public void RegisterEvent(EventRegistrationRequest eventRegistrationRequest, int eventRegistrationId, EventInvocationHandler eventInvocationHandler)
        {
            // The entry is built outside the lock. Only the duplicate check and the insert need to
            // be serialized.
            RegisteredEventData registeredEventData = new RegisteredEventData { SessionId = eventRegistrationRequest.SessionId, RegistrationId = eventRegistrationId, InvocationHandler = eventInvocationHandler };
            lock (registeredEventsDataLock)
            {
                // A duplicate session and registration pair throws, and the existing handler is
                // kept.
                if (registeredEventsData.ContainsKey(eventRegistrationRequest.SessionId + ":" + eventRegistrationId.ToString()))
                {
                    throw new InfrastructureException("Reverse event already registered. EventRegistrationId = " + eventRegistrationId.ToString());
                }
                registeredEventsData[eventRegistrationRequest.SessionId + ":" + eventRegistrationId.ToString()] = registeredEventData;
            }
        }

        /// <summary>
        /// Unregisters an reverse event.
        /// </summary>
        /// <param name="sessionId">The session id.</param>
        /// <param name="eventUnregistrationRequest">The event unregistration request.</param>
        /// <returns>The session id.</returns>
        public string UnregisterEvent(string sessionId, EventUnregistrationRequest eventUnregistrationRequest)
        {
            // Throws if the pair is unknown, so unregistering the same id twice fails the second
            // time.
            lock (registeredEventsDataLock)
            {
                if (!registeredEventsData.ContainsKey(sessionId + ":" + eventUnregistrationRequest.EventRegistrationId.ToString()))
                {
                    throw new InfrastructureException("Reverse event not registered. EventRegistrationId: " + eventUnregistrationRequest.EventRegistrationId.ToString());
                }
                // The key was built from the stored SessionId, so this returns the value that was
                // passed in, and the removal key below does not change.
                sessionId = registeredEventsData[sessionId + ":" + eventUnregistrationRequest.EventRegistrationId.ToString()].SessionId;
                registeredEventsData.Remove(sessionId + ":" + eventUnregistrationRequest.EventRegistrationId.ToString());
            }

            return sessionId;
        }

        /// <summary>
        /// Cleans up anything keeping track of reverse events for the specified session id, called when the server logical client disconnects.
        /// </summary>
        /// <param name="sessionId">The session id.</param>
        public void CleanupSessionData(string sessionId)
        {
            // The same lock as invocation, so no handler for this session can be running while its
            // entries are removed.
            lock (registeredEventsDataLock)
            {
                // ToList copies the matching ids first, because removing from the dictionary while
                // enumerating its Values would throw.
                foreach (int registrationId in registeredEventsData.Values.Where(d => d.SessionId == sessionId).Select(d => d.RegistrationId).ToList())
                {
                    registeredEventsData.Remove(sessionId + ":" + registrationId.ToString());
                }
            }

            // The trunks are cleaned up after the lock is released, so stream teardown does not
            // block registration or invocation.
            asyncEventInvocationLogicalStreamTrunk.CleanupSessionData(sessionId);
            syncEventInvocationLogicalStreamTrunk.CleanupSessionData(sessionId);
        }

        /// <summary>
        /// PrepareLogicalStream must come before GetLogicalStream, which looks up the stream by the
        /// session id.
        /// </summary>
        private void AddAsyncEventInvocationLogicalStream(IServerSessionResources session)
        {
            asyncEventInvocationLogicalStreamTrunk.PrepareLogicalStream(session);
            IServerInboundLogicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> logicalStream = asyncEventInvocationLogicalStreamTrunk.GetLogicalStream(session.SessionId);
            // The pull loop is started with Task.Run and not awaited, so session setup returns at
            // once and the loop lives as long as the stream.
            Task.Run(() => PullAsyncEventInvocationRequestsAsync(logicalStream));
        }

        /// <summary>
        /// Mirrors the async setup, using the sync trunk and feeding the sync queue.
        /// </summary>
        private void AddSyncEventInvocationLogicalStream(IServerSessionResources session)
        {
            syncEventInvocationLogicalStreamTrunk.PrepareLogicalStream(session);
            IServerInboundLogicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> logicalStream = syncEventInvocationLogicalStreamTrunk.GetLogicalStream(session.SessionId);
            Task.Run(() => PullSyncEventInvocationRequestsAsync(logicalStream));
        }

        /// <summary>
        /// Reads requests until the stream reports it has stopped. Each request is tagged with its
        /// session and source stream before it is queued.
        /// </summary>
        private async Task PullAsyncEventInvocationRequestsAsync(IInboundLogicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> logicalStream)
        {
            while (true)
            {
                try
                {
                    Grpc.EventInvocationRequest grpcRequest = await logicalStream.ReadAsync();
                    // SourceLogicalStream is kept so that a reply can be written back to the same
                    // session's stream.
                    EventInvocationRequestData eventInvocationRequest = new EventInvocationRequestData { SessionId = logicalStream.SessionId, GrpcRequest = grpcRequest, SourceLogicalStream = logicalStream };
                    await asyncEventInvocationRequests.AddAsync(eventInvocationRequest);
                }
                catch (StreamStoppedException)
                {
                    // A stopped stream is the only exit from the loop.
                    break;
                }
            }
        }

        /// <summary>
        /// Identical to the async pull loop except that requests go to the sync queue.
        /// </summary>
        private async Task PullSyncEventInvocationRequestsAsync(IInboundLogicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> logicalStream)
        {
            while (true)
            {
                try
                {
                    Grpc.EventInvocationRequest grpcRequest = await logicalStream.ReadAsync();
                    EventInvocationRequestData eventInvocationRequest = new EventInvocationRequestData { SessionId = logicalStream.SessionId, GrpcRequest = grpcRequest, SourceLogicalStream = logicalStream };
                    await syncEventInvocationRequests.AddAsync(eventInvocationRequest);
                }
                catch (StreamStoppedException)
                {
                    // A stopped stream is the only exit from the loop.
                    break;
                }
            }
        }

        /// <summary>
        /// Handles one request per call. The processor calls it again for each following request.
        /// </summary>
        private async Task ProcessNextAsyncEventInvocationRequestAsync(IContinuousTaskContext continuousTaskContext)
        {
            // Waits until a request is queued or the processor's token is cancelled.
            EventInvocationRequestData eventInvocationRequest = await asyncEventInvocationRequests.TakeAsync(continuousTaskContext.CancellationToken);
            // The response is discarded: async events send nothing back to the client.
            await continuousTaskContext.RunSynchronousTaskAsync(() => PerformLocalEventInvocation(eventInvocationRequest.SessionId, eventInvocationRequest.GrpcRequest));
        }

        /// <summary>
        /// Handles one sync request and replies on the stream the request came from.
        /// </summary>
        private async Task ProcessNextSyncEventInvocationRequestAsync(IContinuousTaskContext continuousTaskContext)
        {
            EventInvocationRequestData eventInvocationRequest = await syncEventInvocationRequests.TakeAsync(continuousTaskContext.CancellationToken);
            // The reply is written only after the handler has returned, so the client receives the
            // handler's result or its error.
            Grpc.EventInvocationResponse grpcResponse = await continuousTaskContext.RunSynchronousTaskAsync(() => PerformLocalEventInvocation(eventInvocationRequest.SessionId, eventInvocationRequest.GrpcRequest));
            await eventInvocationRequest.SourceLogicalStream.WriteAsync(grpcResponse);
        }

        /// <summary>
        /// Performs a local (server side) event invocation request.
        /// </summary>
        /// <param name="sessionId">The session id.</param>
        /// <param name="grpcEventInvocationRequest">The event invocation request.</param>
        /// <returns>The event invocation response.</returns>
        protected virtual Grpc.EventInvocationResponse PerformLocalEventInvocation(string sessionId, Grpc.EventInvocationRequest grpcEventInvocationRequest)
        {
            // Read from the wire message, separate from the deserialized request's id that is used
            // for the handler lookup below.
            int eventRegistrationId = grpcEventInvocationRequest.EventRegistrationId;
            // Taken from the wire message before deserialization, so an error response still
            // carries the id the client will match on.
            int eventInvocationId = (int)grpcEventInvocationRequest.EventInvocationId;
            // Set only when deserialization succeeds; otherwise the error response built in the
            // catch is returned.
            bool ok = false;
            EventInvocationRequest eventInvocationRequest = null;
            EventInvocationResponse eventInvocationResponse = null;
            try
            {
                eventInvocationRequest = serializer.DeserializeEventInvocationRequest(grpcEventInvocationRequest);
                ok = true;
            }
            catch (Exception ex)
            {
                // A deserialization failure becomes an error response instead of an exception, so
                // the sync path still sends a reply.
                ErrorData errorData = new ErrorData { ExceptionType = typeof(InfrastructureException).FullName, Message = "Event invocation failed. " + ex.Message };
                eventInvocationResponse = new EventInvocationResponse { ErrorData = errorData };
            }
            if (ok)
            {
                lock (registeredEventsDataLock)
                {
                    // The handler is looked up under the session the request arrived on, so a
                    // request cannot reach another session's registration.
                    if (registeredEventsData.ContainsKey(sessionId + ":" + eventInvocationRequest.EventRegistrationId.ToString()))
                    {
                        try
                        {
                            // The handler runs while the lock is held, so registration changes
                            // wait until it returns.
                            eventInvocationResponse = registeredEventsData[sessionId + ":" + eventInvocationRequest.EventRegistrationId.ToString()].InvocationHandler(eventInvocationRequest);
                        }
                        catch (Exception ex)
                        {
                            // Exceptions from the handler become an error response reported as
                            // InfrastructureException, with the original message after the "Event
                            // invocation failed." prefix.
                            ErrorData errorData = new ErrorData { ExceptionType = typeof(InfrastructureException).FullName, Message = "Event invocation failed. " + ex.Message };
                            eventInvocationResponse = new EventInvocationResponse { ErrorData = errorData };
                        }
                    }
                    else
                    {
                        // An unknown registration, such as one already unregistered, gets an empty
                        // response and no error.
                        eventInvocationResponse = new EventInvocationResponse();
                    }
                }
            }
            // Set on every outcome (success, handler error, deserialization error or unknown
            // registration) before the response is serialized.
            eventInvocationResponse.EventInvocationId = eventInvocationId;
            return serializer.SerializeEventInvocationResponse(eventInvocationResponse);
        }

        /// <summary>
        /// SessionId is stored so that CleanupSessionData can find a session's entries without
        /// parsing the keys.
        /// </summary>
        private class RegisteredEventData
        {
            public string SessionId { get; set; }
            public int RegistrationId { get; set; }
            public EventInvocationHandler InvocationHandler { get; set; }
        }

        /// <summary>
        /// Carries a queued request together with its session and the stream a sync reply must go
        /// to.
        /// </summary>
        private class EventInvocationRequestData
        {
            public string SessionId { get; set; }
            public Grpc.EventInvocationRequest GrpcRequest { get; set; }
            public IInboundLogicalStream<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> SourceLogicalStream { get; set; }
        }
    }
}
