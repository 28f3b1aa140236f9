using System;
using Raldano.Exceptions.Infrastructure;

namespace Raldano.Rpc
{
    /// <summary>
    /// Represents an Service-Side Wrapper (SSW) for a global service object. As a Client (C) wrapper can also be provided.
    /// This class is used for synchronous and asynchronous eventing without event arguments.
    /// </summary>
    public class SubscriberEvent : SubscriberEventBase
    {
        /// <summary>
        /// Local handlers
        /// </summary>
        private event EventHandler localHandlers;

        /// <summary>
        /// Constructs with an event handler an SDK-side asynchronous event wrapper.
        /// </summary>
        /// <param name="scope">Current scope.</param>
        /// <param name="client">SDK client.</param>
        /// <param name="executingObject">Global web server object where event occurred.</param>
        /// <param name="eventName">Event name.</param>
        public SubscriberEvent(IScope scope, IClient client, ObjectReference executingObject, string eventName) 
            : base(scope, client, executingObject, eventName, EventMode.Asynchronous)
        {
        }

        /// <summary>
        /// Constructs with an event handler a SDK-side asynchronous or synchronous event wrapper depending on event mode argument.
        /// </summary>
        /// <param name="scope">Current scope.</param>
        /// <param name="client">SDK client.</param>
        /// <param name="executingObject">Global web server object where event occurred.</param>
        /// <param name="eventName">Event name.</param>
        /// <param name="eventMode">Event mode.</param>
        public SubscriberEvent(IScope scope, IClient client, ObjectReference executingObject, string eventName, EventMode eventMode)
            : base(scope, client, executingObject, eventName, eventMode)
        {
        }

        /// <summary>
        /// Subscribes handler with the SDK event.
        /// </summary>
        /// <param name="handler">Event handler.</param>
        public void Add(EventHandler handler)
        {
            lock (subscriptionLock)
            {
                // Only the first handler triggers server registration. It runs before the handler
                // is added, so if it throws, the handler stays unsubscribed.
                if (localHandlers == null)
                {
                    RegisterGlobalEvent();
                }
                localHandlers += handler;
            }
        }
        
        /// <summary>
        /// Unsubscribes handler from the SDK event.
        /// </summary>
        /// <param name="value">Event handler.</param>
        public void Remove(EventHandler value)
        {
            lock (subscriptionLock)
            {
                // Removing a handler that was never added leaves the list unchanged. If the list
                // was already empty, unregistration is sent again.
                localHandlers -= value;
                // The last removal unregisters on the server under the same lock as Add, so
                // registration and unregistration do not interleave.
                if (localHandlers == null)
                {
                    UnregisterGlobalEvent();
                }
            }
        }

        protected override EventInvocationResponse InvokeLocalEvent(EventInvocationRequest eventInvocationRequest)
        {
            // This event carries no arguments; any argument is treated as a mismatch and no
            // handler runs.
            if (eventInvocationRequest.Arguments.Count != 0)
            {
                throw new InfrastructureException(
                    ConstructEventArgumentCountMismatchMessage(0, eventInvocationRequest.Arguments.Count));
            }
            // Runs outside subscriptionLock. The sender is the executing object's accessor, or
            // null when the request has no executing object.
            localHandlers?.Invoke(eventInvocationRequest.ExecutingObject?.ObjectAccessor, EventArgs.Empty);
            return new EventInvocationResponse();
        }
    }
}
