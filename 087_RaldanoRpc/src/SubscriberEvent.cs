using System;

namespace Raldano.Rpc
{
    /// <summary>
    /// This class provides a client side wrapper around an event, accessible by the client classes hand-written extension code.
    /// </summary>
    public class SubscriberEvent : SubscriberEventBase
    {
        /// <summary>
        /// Null means no local subscribers; Add and Remove use that state to decide when the global
        /// registration is created or dropped.
        /// </summary>
        private EventHandler localHandlers;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="scope">Scope.</param>
        /// <param name="client">Client.</param>
        /// <param name="executingObject">Executing object.</param>
        /// <param name="eventName">Event name.</param>
        public SubscriberEvent(IScope scope, IClient client, ObjectReference executingObject, string eventName)
            : base(scope, client, executingObject, eventName, EventMode.Asynchronous)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="scope">Scope.</param>
        /// <param name="client">Client.</param>
        /// <param name="executingObject">Executing object.</param>
        /// <param name="eventName">Event name.</param>
        /// <param name="eventMode">Event mode (synchronous/asynchronous).</param>
        public SubscriberEvent(IScope scope, IClient client, ObjectReference executingObject, string eventName, EventMode eventMode)
            : base(scope, client, executingObject, eventName, eventMode)
        {
        }

        /// <summary>
        /// Adds an event handler.
        /// </summary>
        /// <param name="handler">The event handler.</param>
        public void Add(EventHandler handler)
        {
            // The lock keeps the null check and the combine atomic, so two concurrent first
            // subscribers cannot both register the global event.
            lock (subscriptionLock)
            {
                if (localHandlers == null)
                {
                    // First local subscription.
                    RegisterGlobalEvent();
                }
                // Combining after the check means the global registration exists before the first
                // handler can be called.
                localHandlers += handler;
            }
        }

        /// <summary>
        /// Removes an event handler.
        /// </summary>
        /// <param name="value">The event handler.</param>
        public void Remove(EventHandler value)
        {
            lock (subscriptionLock)
            {
                // Removing a handler that was never added leaves the delegate unchanged. Removing
                // the last handler sets it to null.
                localHandlers -= value;
                // Unregistration happens only when the last handler is gone. A handler added twice
                // must be removed twice before this fires.
                if (localHandlers == null)
                {
                    // Last local subscription removed.
                    UnregisterGlobalEvent();
                }
            }
        }

        /// <summary>
        /// Performs a local event invocation request (of the local events).
        /// </summary>
        /// <param name="eventInvocationRequest">The event invocation request.</param>
        /// <returns>The event response.</returns>
        protected override EventInvocationResponse InvokeLocalEvent(EventInvocationRequest eventInvocationRequest)
        {
            // The parameterless event takes no arguments, so any argument count other than zero is
            // rejected instead of being ignored.
            if (eventInvocationRequest.Arguments.Count != 0)
            {
                throw new Exceptions.Infrastructure.InfrastructureException(ConstructEventArgumentCountMismatchMessage(0, eventInvocationRequest.Arguments.Count));
            }
            // The delegate can become null between registration and an incoming invocation. With
            // no local handlers the call does nothing and an empty response is still returned.
            localHandlers?.Invoke(eventInvocationRequest.ExecutingObject?.ObjectAccessor, EventArgs.Empty);
            return new EventInvocationResponse();
        }
    }

    /// <summary>
    /// This class provides a client side wrapper around an event, accessible by the client classes hand-written extension code.
    /// </summary>
    /// <typeparam name="T">The event argument type.</typeparam>
    public class SubscriberEvent<T> : SubscriberEventBase
    {
        /// <summary>
        /// Turns the wire-level GenericValue into the handler argument type. It is called once per
        /// invocation, before any handler runs.
        /// </summary>
        private readonly Func<GenericValue, T> specializationFunction;

        /// <summary>
        /// Null means no local subscribers; Add and Remove use that state to decide when the global
        /// registration is created or dropped.
        /// </summary>
        private EventHandler<T> localHandlers;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="scope">Scope.</param>
        /// <param name="client">Client.</param>
        /// <param name="executingObject">Executing object.</param>
        /// <param name="eventName">Event name.</param>
        /// <param name="specializationFunction">A function for specializing a <see cref="GenericValue"/> into a <typeparamref name="T"/>.</param>
        public SubscriberEvent(IScope scope, IClient client, ObjectReference executingObject, string eventName, Func<GenericValue, T> specializationFunction)
            : base(scope, client, executingObject, eventName, EventMode.Asynchronous)
        {
            this.specializationFunction = specializationFunction;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="scope">Scope.</param>
        /// <param name="client">Client.</param>
        /// <param name="executingObject">Executing object.</param>
        /// <param name="eventName">Event name.</param>
        /// <param name="eventMode">Event mode (synchronous/asynchronous).</param>
        /// <param name="specializationFunction">A function for specializing a <see cref="GenericValue"/> into a <typeparamref name="T"/>.</param>
        public SubscriberEvent(IScope scope, IClient client, ObjectReference executingObject, string eventName, EventMode eventMode, Func<GenericValue, T> specializationFunction)
            : base(scope, client, executingObject, eventName, eventMode)
        {
            this.specializationFunction = specializationFunction;
        }

        /// <summary>
        /// Adds an event handler.
        /// </summary>
        /// <param name="handler">The event handler.</param>
        public void Add(EventHandler<T> handler)
        {
            // The lock keeps the null check and the combine atomic, so two concurrent first
            // subscribers cannot both register the global event.
            lock (subscriptionLock)
            {
                if (localHandlers == null)
                {
                    // First local subscription.
                    RegisterGlobalEvent();
                }
                localHandlers += handler;
            }
        }

        /// <summary>
        /// Removes an event handler.
        /// </summary>
        /// <param name="value">The event handler.</param>
        public void Remove(EventHandler<T> value)
        {
            lock (subscriptionLock)
            {
                localHandlers -= value;
                // Unregistration happens only when the last handler is gone. A handler added twice
                // must be removed twice before this fires.
                if (localHandlers == null)
                {
                    // Last local subscription removed.
                    UnregisterGlobalEvent();
                }
            }
        }

        /// <summary>
        /// Performs a local event invocation request (of the local events).
        /// </summary>
        /// <param name="eventInvocationRequest">The event invocation request.</param>
        /// <returns>The event response.</returns>
        protected override EventInvocationResponse InvokeLocalEvent(EventInvocationRequest eventInvocationRequest)
        {
            // Exactly one argument is expected for the single-argument event. Any other count is
            // rejected before specialization is attempted.
            if (eventInvocationRequest.Arguments.Count != 1)
            {
                throw new Exceptions.Infrastructure.InfrastructureException(ConstructEventArgumentCountMismatchMessage(1, eventInvocationRequest.Arguments.Count));
            }
            // If specialization throws, no local handler runs for this invocation.
            T eventArgument = specializationFunction(eventInvocationRequest.Arguments[0].Value);
            localHandlers?.Invoke(eventInvocationRequest.ExecutingObject?.ObjectAccessor, eventArgument);
            return new EventInvocationResponse();
        }
    }
}
