using System;
using System.Collections.Concurrent;
using System.Threading;
using Raldano.Rpc.Grpc;

namespace Raldano.Rpc
{
    /// <summary>
    /// Dispatches incoming event invocations to the given target handler and returns with the result of the invocation.
    /// </summary>
    internal class EventDispatcher
    {
        /// <summary>
        /// Entry for the event invocation handlers. It combines the execution object, event, and event invocation
        /// handler information to be able to register an event at the virtual object infrastructure. This way different
        /// entries will provide the basis for identifying the event invocation handler only by the execution class,
        /// event name and execution object.
        /// </summary>
        private class EventInvocationHandlerEntry
        {
            /// <summary>
            /// Dispatch looks entries up by registration ID alone.
            /// </summary>
            public EventInvocationHandlerEntry(int eventRegistrationId, EventMode mode, EventInvocationHandler handler)
            {
                EventRegistrationId = eventRegistrationId;
                Mode = mode;
                Handler = handler;
            }

            /// <summary>
            /// Event registration ID of the invocation handler.
            /// </summary>
            public int EventRegistrationId { get; }
            
            /// <summary>
            /// Event mode of the invocation.
            /// </summary>
            public EventMode Mode { get; }
            
            /// <summary>
            /// The event invocation handler method.
            /// </summary>
            public EventInvocationHandler Handler { get; }
        }
        
        private readonly IEventStreamFactory eventStreamFactory;
        private readonly Serializer serializer;
        private Thread asyncEventInvocationThread;
        private Thread syncEventInvocationThread;
        private AsyncEventStream grpcAsyncEventStream;
        private SyncEventStream grpcSyncEventStream;
        /// <summary>
        /// Concurrent because registration and unregistration run on caller threads while the two
        /// reader threads look up handlers.
        /// </summary>
        private readonly ConcurrentDictionary<int, EventInvocationHandlerEntry> eventInvocationHandlers;

        /// <summary>
        /// Creates an event dispatcher over the given event stream factory.
        /// </summary>
        public EventDispatcher(IEventStreamFactory eventStreamFactory)
        {
            this.eventStreamFactory = eventStreamFactory;
            this.serializer = new Serializer();
            this.eventInvocationHandlers = new ConcurrentDictionary<int, EventInvocationHandlerEntry>();
        }

        /// <summary>
        /// Returns with the ID of the current asynchronous event stream.
        /// </summary>
        /// <exception cref="InvalidOperationException">Asynchronous event stream was not opened so far..</exception>
        public int CurrentAsyncEventStreamId
        {
            get
            {
                // Valid only after Start; the ID belongs to the stream created by the most recent
                // Start.
                if (grpcAsyncEventStream == null)
                {
                    throw new InvalidOperationException("Cannot provide current asynchronous event stream ID " +
                                                        "because no asynchronous event stream has been opened so far.");
                }
                return grpcAsyncEventStream.StreamId;
            }
        }
        
        /// <summary>
        /// Returns with the ID of the current synchronous event stream.
        /// </summary>
        /// <exception cref="InvalidOperationException">Synchronous event stream was not opened so far..</exception>
        public int CurrentSyncEventStreamId
        {
            get
            {
                if (grpcSyncEventStream == null)
                {
                    throw new InvalidOperationException("Cannot provide current synchronous event stream ID " +
                                                        "because no synchronous event stream has been opened so far.");
                }
                return grpcSyncEventStream.StreamId;
            }
        }

        /// <summary>
        /// Starts processing of event invocation requests.
        /// </summary>
        public void Start()
        {
            // Both streams are opened before either thread starts, because the reader threads use
            // the stream fields directly.
            grpcAsyncEventStream = eventStreamFactory.CreateAsyncEventStream();
            grpcAsyncEventStream.Open();
            grpcSyncEventStream = eventStreamFactory.CreateSyncEventStream();
            grpcSyncEventStream.Open();

            // Background threads, so a dispatcher that is never stopped does not keep the process
            // alive.
            asyncEventInvocationThread = new Thread(PerformAsyncEventInvocations)
            {
                Name = "RpcAsyncEventInvocationThread",
                IsBackground = true
            };
            asyncEventInvocationThread.Start();
            
            syncEventInvocationThread = new Thread(PerformSyncEventInvocations)
            {
                Name = "RpcSyncEventInvocationThread",
                IsBackground = true
            };
            syncEventInvocationThread.Start();
        }

        /// <summary>
        /// Stops processing of event invocation requests.
        /// </summary>
        public void Stop()
        {
            // The reader loops end only through the exceptions they catch, so the streams are
            // closed first and the threads are joined afterwards.
            grpcAsyncEventStream.Close();
            grpcSyncEventStream.Close();

            asyncEventInvocationThread.Join();
            syncEventInvocationThread.Join();
        }

        /// <summary>
        /// Registers an event handler. When an event invocation request arrived with the given event invocation ID,
        /// it will be dispatched to the provided handler method.
        /// </summary>
        /// <param name="eventRegistrationId">ID of the event registration to be handled.</param>
        /// <param name="eventMode">Mode of the event.</param>
        /// <param name="eventInvocationHandler">Handler method to handle the event invocation.</param>
        /// <exception cref="InvalidOperationException">If there is already a registered handler for the given event ID.</exception>
        public void RegisterEventInvocationHandler(int eventRegistrationId, 
            EventMode eventMode, EventInvocationHandler eventInvocationHandler)
        {
            var entry = new EventInvocationHandlerEntry(eventRegistrationId, eventMode, eventInvocationHandler);
            // On a duplicate ID, TryAdd keeps the existing handler and this method throws instead
            // of replacing it.
            if (!eventInvocationHandlers.TryAdd(eventRegistrationId, entry))
            {
                throw new InvalidOperationException($"Cannot register handler for event registration ID " +
                                                    $"'{eventRegistrationId}' because another handler has already been registered.");
            }
        }

        public void UnregisterEventInvocationHandler(int eventRegistrationId)
        {
            // Removing an unknown ID is ignored. Invocations that arrive later for this ID get an
            // empty response.
            eventInvocationHandlers.TryRemove(eventRegistrationId, out _);
        }

        /// <summary>
        /// Processes event invocation requests until the processing is stopped.
        /// </summary>
        private void PerformAsyncEventInvocations()
        {
            try
            {
                while (true)
                {
                    // Nothing is written back on this stream; the response built for an
                    // asynchronous event is discarded.
                    var grpcEventInvocationRequest = grpcAsyncEventStream.Read();

                    // The handler should not return any response.
                    PerformLocalEventInvocation(grpcEventInvocationRequest);
                }
            }
            catch (TransportError)
            {
                
            }
            catch (EventStreamClosedException)
            {
                
            }
            
            grpcAsyncEventStream.Close();
        }

        /// <summary>
        /// Processes event invocation requests until the processing is stopped.
        /// </summary>
        private void PerformSyncEventInvocations()
        {
            try
            {
                while (true)
                {
                    var grpcEventInvocationRequest = grpcSyncEventStream.Read();

                    var grpcEventInvocationResponse = PerformLocalEventInvocation(grpcEventInvocationRequest);
                    // Each response is written before the next request is read, so synchronous
                    // invocations are handled strictly one at a time.
                    grpcSyncEventStream.Write(grpcEventInvocationResponse);
                }
            }
            catch (ElementNotAvailableException)
            {
                
            }
            catch (TransportError)
            {
                
            }
            catch (EventStreamClosedException)
            {
                
            }

            grpcSyncEventStream.Close();
        }

        /// <summary>
        /// Performs a local event invocation dispatching to the corresponding local invocation handler.
        /// </summary>
        /// <param name="grpcEventInvocationRequest">GRPC event registration request to dispatch.</param>
        /// <returns>GRPC event invocation response from the local handler.</returns>
        protected virtual Grpc.EventInvocationResponse PerformLocalEventInvocation(Grpc.EventInvocationRequest grpcEventInvocationRequest)
        {
            // Both IDs are read from the raw request before deserialization, so the response
            // carries the invocation ID even when deserialization fails.
            int eventRegistrationId = (int)grpcEventInvocationRequest.EventRegistrationId;
            int eventInvocationId = (int)grpcEventInvocationRequest.EventInvocationId;

            var deserializationSucceeded = false;
            EventInvocationRequest eventInvocationRequest = null;
            EventInvocationResponse eventInvocationResponse = null;
            try
            {
                eventInvocationRequest = serializer.DeserializeEventInvocationRequest(grpcEventInvocationRequest);
                deserializationSucceeded = true;
            }
            catch (Exception e)
            {
                var errorData =
                    new ErrorData
                    {
                        ExceptionType = ExceptionTypeName.InfrastructureException,
                        Message = "Event invocation failed. " + e.Message
                    };
                eventInvocationResponse = new EventInvocationResponse { ErrorData = errorData };
            }

            if (deserializationSucceeded)
            {
                if (eventInvocationHandlers.TryGetValue(eventRegistrationId, out var entry))
                {
                    // An exception from the handler is answered as an error, so it does not end
                    // the reader thread.
                    try
                    {
                        eventInvocationResponse = entry.Handler.Invoke(eventInvocationRequest);
                    }
                    catch (Exception e)
                    {
                        eventInvocationResponse = new EventInvocationResponse { ErrorData = new ErrorData { ExceptionType = ExceptionTypeName.InfrastructureException, Message = "Event invocation failed. " + e.Message } };
                    }
                }
                else
                {
                    // An unknown registration ID, for example one already unregistered, gets an
                    // empty response. That response counts as a success because ErrorData is null.
                    eventInvocationResponse = new EventInvocationResponse();
                }
            }

            // Overwrites any ID the handler set, so the response always matches the request it
            // answers.
            eventInvocationResponse.EventInvocationId = eventInvocationId;
            
            return serializer.SerializeEventInvocationResponse(eventInvocationResponse);
        }
    }
}
