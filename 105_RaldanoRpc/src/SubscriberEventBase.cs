using System;
using Raldano.Exceptions.Infrastructure;

namespace Raldano.Rpc
{
    /// <summary>
    /// Represents an Service-Side Wrapper (SSW) for a global service object. As a Client (C) wrapper can also be provided.
    /// This base class is used for synchronous and asynchronous eventing.
    /// </summary>
    public abstract class SubscriberEventBase
    {
        /// <summary>
        /// Current scope.
        /// </summary>
        protected readonly IScope scope;

        /// <summary>
        /// SDK client.
        /// </summary>
        protected readonly IClient client;
        
        /// <summary>
        /// Executing global web server object. Needed when multiple event subscribers are registered and events are unregistered in the wrong order.
        /// </summary>
        protected readonly ObjectReference executingObject;

        /// <summary>
        /// Stores the name of the event.
        /// </summary>
        protected readonly string eventName;
        private readonly EventMode eventMode;
        private readonly Logger clientLogger;
        /// <summary>
        /// Set by RegisterGlobalEvent and sent on unregistration; it is never reset, so it keeps
        /// the last registered value.
        /// </summary>
        private int eventRegistrationId;

        /// <summary>
        /// Implemented by subclasses to check the argument count and call their local handlers; the
        /// returned response goes back to the server.
        /// </summary>
        protected abstract EventInvocationResponse InvokeLocalEvent(EventInvocationRequest eventInvocationRequest);
        
        /// <summary>
        /// Used to guarantee atomic actions when subscribing and unsubscribing to / from local event handlers.
        /// </summary>
        protected readonly object subscriptionLock = new object();

        /// <summary>
        /// Constructs SDK-side event wrapper.
        /// </summary>
        /// <param name="scope">Current scope.</param>
        /// <param name="client">SDK client.</param>
        /// <param name="executingObject">Global web server object where event occurred.</param>
        /// <param name="eventName">Event name.</param>
        /// <param name="eventMode">Event mode. Used to specify whether event is asynchronous or synchronous.</param>
        protected SubscriberEventBase(IScope scope, IClient client, ObjectReference executingObject, string eventName, EventMode eventMode)
        {
            this.scope = scope;
            this.client = client;
            this.executingObject = executingObject;
            this.eventName = eventName;
            this.eventMode = eventMode;
            clientLogger = new Logger(scope.Logger, scope.ApplicationName, CommunicationSide.Client);
        }

        /// <summary>
        /// Registers event subscription with the web server.
        /// </summary>
        protected void RegisterGlobalEvent()
        {
            var request = new EventRegistrationRequest();
            request.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(executingObject);
            request.EventName = eventName;
            request.EventMode = eventMode;
            // HandleEventInvocationRequest is the callback that receives every incoming event for
            // this registration.
            var response = client.RegisterEvent(request, HandleEventInvocationRequest);
            eventRegistrationId = response.EventRegistrationId;
        }

        /// <summary>
        /// Unregisteres event subscription with the web server.
        /// </summary>
        protected void UnregisterGlobalEvent()
        {
            var request = new EventUnregistrationRequest();
            // ExchangeId stays at its default; only the registration identifier names the
            // subscription.
            request.EventRegistrationId = eventRegistrationId;
            try
            {
                // Failures are ignored so that removing the local handler still completes.
                client.UnregisterEvent(request);
            }
            catch (Exception)
            {
                // Nothing else to do.
            }
        }
        
        /// <summary>
        /// Handles event invocation request.
        /// </summary>
        /// <param name="eventInvocationRequest">Event invocation request.</param>
        /// <returns>Event invocation response.</returns>
        private EventInvocationResponse HandleEventInvocationRequest(EventInvocationRequest eventInvocationRequest)
        {
            // ExecutingObject may be null, in which case a null object identifier is logged.
            var objectId = eventInvocationRequest.ExecutingObject?.FullObjectId;
            clientLogger.LogEventInvocationEnter(eventInvocationRequest, objectId, eventName);
            // If this throws, the leave entry is not logged and the exception propagates to the
            // caller.
            var response = InvokeLocalEvent(eventInvocationRequest);
            clientLogger.LogEventInvocationLeave(eventName);
            return response;
        }
        
        /// <summary>
        /// Constructs the specified message for a situation when number of arguments do not match.
        /// </summary>
        /// <param name="expectedNumberOfArguments">Expected number of arguments.</param>
        /// <param name="actualNumberOfArguments">Actual number of arguments.</param>
        /// <returns>Constructed message.</returns>
        protected string ConstructEventArgumentCountMismatchMessage(int expectedNumberOfArguments, int actualNumberOfArguments)
        {
            // Example: expected 1 and actual 2 gives "Expected 1, but 2 were provided."; an actual
            // count of 1 uses "was".
            return $"Number of event arguments does not match. Expected {expectedNumberOfArguments}, but {actualNumberOfArguments} " +
                   (actualNumberOfArguments == 1 ? "was" : "were") + " provided.";
        }
    }
}
