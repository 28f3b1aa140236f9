using System;
using Raldano.Exceptions.Infrastructure;

namespace Raldano.Rpc
{
    /// <summary>
    /// Represents an Service-Side Wrapper (SSW) for a global service object. As a Client (C) wrapper can also be provided.
    /// This base class is used for synchronous and asynchronous eventing.
    /// </summary>
    public class SubscriberEvent<T> : SubscriberEventBase
    {
        /// <summary>
        /// Function for deserialization of arguments.
        /// </summary>
        private readonly Func<GenericValue, T> specializationFunction;
        
        /// <summary>
        /// Local handlers
        /// </summary>
        private event EventHandler<T> localHandlers;

        /// <summary>
        /// Constructs SDK-side asynchronous event wrapper.
        /// </summary>
        /// <param name="scope">Current scope.</param>
        /// <param name="client">SDK client.</param>
        /// <param name="executingObject">Global web server object where event occurred.</param>
        /// <param name="eventName">Event name.</param>
        /// <param name="specializationFunction">Function to support deserialization of EventArgs.</param>
        public SubscriberEvent(IScope scope, IClient client, ObjectReference executingObject, string eventName, Func<GenericValue, T> specializationFunction)
            : base(scope, client, executingObject, eventName, EventMode.Asynchronous)
        {
            this.specializationFunction = specializationFunction;
        }

        /// <summary>
        /// Constructs SDK-side asynchronous or synchronous event wrapper.
        /// </summary>
        /// <param name="scope">Current scope.</param>
        /// <param name="client">SDK client.</param>
        /// <param name="executingObject">Global web server object where event occurred.</param>
        /// <param name="eventName">Event name.</param>
        /// <param name="eventMode">Event mode.</param>
        /// <param name="specializationFunction">Function for deserialization of arguments.</param>
        public SubscriberEvent(IScope scope, IClient client, ObjectReference executingObject, string eventName, EventMode eventMode, Func<GenericValue, T> specializationFunction)
            : base(scope, client, executingObject, eventName, eventMode)
        {
            this.specializationFunction = specializationFunction;
        }

        /// <summary>
        /// Subscribes handler with the SDK event.
        /// </summary>
        /// <param name="handler">Event handler.</param>
        public void Add(EventHandler<T> handler)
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
        public void Remove(EventHandler<T> value)
        {
            lock (subscriptionLock)
            {
                // Removing a handler that was never added leaves the list unchanged. If the list
                // was already empty, unregistration is sent again.
                localHandlers -= value;
                // The last removal unregisters on the server under the same lock as Add, so the
                // two do not interleave.
                if (localHandlers == null)
                {
                    UnregisterGlobalEvent();
                }
            }
        }
        
        protected override EventInvocationResponse InvokeLocalEvent(EventInvocationRequest eventInvocationRequest)
        {
            // Exactly one argument is expected; zero or several throw before any conversion or
            // handler call.
            if (eventInvocationRequest.Arguments.Count != 1)
            {
                throw new InfrastructureException(
                    ConstructEventArgumentCountMismatchMessage(1, eventInvocationRequest.Arguments.Count));
            }
            // The supplied function converts the wire value to T. If it throws, no handler runs
            // and the exception propagates.
            T arg = specializationFunction(eventInvocationRequest.Arguments[0].Value);
            // Runs outside subscriptionLock. The sender is the executing object's accessor, or
            // null when the request has no executing object.
            localHandlers?.Invoke(eventInvocationRequest.ExecutingObject?.ObjectAccessor, arg);
            return new EventInvocationResponse();
        }
    }
}
