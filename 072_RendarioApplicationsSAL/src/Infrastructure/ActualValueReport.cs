using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// The ActualValueReport is used for generic construction of parameters and funtions that report their actual
    /// state through an event. This is espeecially useful for scenarios where such reporting is not natively in XT,
    /// but where a combination of a polling + generic event can give reasonable results.
    /// </summary>
    /// <typeparam name="TExternal">The type that should be exposed on the SAL interface.</typeparam>
    /// <typeparam name="TInternal">>The value type of the underlying ObjectModel parameter/function.</typeparam>
    public class ActualValueReport<TExternal, TInternal>
        : IActualValue<TExternal>, IIsAvailable
    {
        /// <summary>
        /// This is a plain delegate field instead of a field-like event, so the add and remove
        /// accessors below can tie the underlying subscription to it.
        /// </summary>
        private EventHandler<EventArgs<TExternal>> actualValueChanged;
        private readonly Func<TInternal> getValue;
        private readonly Func<TInternal, TExternal> convert;
        private readonly Action<InternalHandler> subscribe;
        private readonly Action<InternalHandler> unsubscribe;
        /// <summary>
        /// This is non-null exactly while this instance is subscribed to the underlying event,
        /// which keeps it to one subscription however many external handlers there are.
        /// </summary>
        private InternalHandler actualValueChangedInternal;

        /// <summary>
        /// A event handler delegate on an internal event type, corresponding to the TInternal type.
        /// </summary>
        /// <param name="value">The value/state from the underlying ObjectModel object.</param>
        public delegate void InternalHandler(TInternal value);

        /// <summary>
        /// Construct an ActualValueReport instance on a parameter or function, for an event signalling state changes.
        /// </summary>
        /// <param name="getValue">A mechanism for retrieving the current state into an object.</param>
        /// <param name="convert">Converts from an object holding the current state to the external value needed.</param>
        /// <param name="subscribe">Gets the subscribe function that will be used to subscribe to events that change the current state.</param>
        /// <param name="unsubscribe">Gets the unsubscribe function that will be used to unsubscribe to events that change the current state.</param>
        public ActualValueReport(Func<TInternal> getValue, Func<TInternal, TExternal> convert, Action<InternalHandler> subscribe, Action<InternalHandler> unsubscribe)
        {
            this.getValue = getValue;
            this.convert = convert;
            this.subscribe = subscribe;
            this.unsubscribe = unsubscribe;
        }

        /// <summary>
        /// Event handler for value changed.
        /// </summary>
        public event EventHandler<EventArgs<TExternal>> ActualValueChanged
        {
            add
            {
                // Only the first external handler subscribes to the underlying event; later
                // handlers just join the multicast delegate.
                if (actualValueChangedInternal == null)
                {
                    actualValueChangedInternal = DataChangedHandler;
                    subscribe(actualValueChangedInternal);
                }
                actualValueChanged += value;
            }
            remove
            {
                // Removing a handler that was never added leaves the delegate unchanged, so the
                // underlying subscription stays.
                actualValueChanged -= value;
                // When the last external handler leaves, the underlying subscription is dropped,
                // so nothing keeps firing into this instance with no listeners.
                if (actualValueChanged == null && actualValueChangedInternal != null)
                {
                    unsubscribe(actualValueChangedInternal);
                    actualValueChangedInternal = null;
                }
            }
        }

        /// <summary>
        /// Handler that gets the underlying value with the value set, so it can
        /// be cast to external value type and raise the event to external observers.
        /// </summary>
        /// <param name="value"></param>
        internal void DataChangedHandler(TInternal value)
        {
            // Copying the delegate first means a handler removed from another thread cannot cause
            // a NullReferenceException between the check and the call.
            EventHandler<EventArgs<TExternal>> handler = actualValueChanged;
            if (handler != null)
            {
                // The value is converted once for each raise, and every subscriber gets the same
                // EventArgs.
                handler(this, new EventArgs<TExternal>(convert(value)));
            }
        }

        /// <summary>
        /// Reads the value of the property.
        /// </summary>
        public TExternal ActualValue
        {
            // Each read calls the getter again; nothing is cached.
            get { return convert(getValue()); }
        }

        /// <summary>
        /// Gets a value indicating whether this parameter is available at this time. Since this interface is about whether it's available, this
        /// property will always return true as an indication that it's available. The reason is that it must be possible to check it, even if the
        /// instance is not available.
        /// </summary>
        public bool IsAvailable
        {
            get { return true; }
        }
    }
}
