using System;
using Rendario.Applications.SAL;
namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Handles notifying the client of changes to object model states.
    /// Part of the SAL(Scanning Abstraction Layer) to microscopes, Object Model Implementation.
    /// </summary>
    public class ActualValueReport<TExternal, TInternal> : IActualValue<TExternal>, IIsAvailable
    {
        /// <summary>
        /// Signature the platform-side event must match; values arrive in the platform type and are
        /// converted before clients see them.
        /// </summary>
        public delegate void InternalHandler(TInternal value);

        private readonly Func<TInternal> getValue;

        private readonly Func<TInternal, TExternal> convert;

        private readonly Action<InternalHandler> subscribe;

        private readonly Action<InternalHandler> unsubscribe;

        public ActualValueReport(Func<TInternal> getValue, Func<TInternal, TExternal> convert, Action<InternalHandler> subscribe, Action<InternalHandler> unsubscribe)
        {
            this.getValue = getValue;
            this.convert = convert;
            this.subscribe = subscribe;
            this.unsubscribe = unsubscribe;
        }

        private event EventHandler<EventArgs<TExternal>> actualValueChanged;

        private InternalHandler actualValueChangedInternal = null;

        /// <summary>
        /// Occurs when [actual value changed].
        /// </summary>
        public event EventHandler<EventArgs<TExternal>> ActualValueChanged
        {
            // The platform is subscribed to once, on the first client handler; later handlers only
            // join the local event, so the platform sees one subscription however many clients
            // there are.
            add
            {
                if (this.actualValueChangedInternal == null)
                {
                    this.actualValueChangedInternal = new InternalHandler(DataChangedHandler);
                    this.subscribe(this.actualValueChangedInternal);
                }
                this.actualValueChanged += value;
            }

            remove
            {
                this.actualValueChanged -= value;
                // The platform subscription is dropped when the last client handler is removed,
                // and recreated on the next add.
                if (this.actualValueChanged == null && this.actualValueChangedInternal != null)
                {
                    this.unsubscribe(this.actualValueChangedInternal);
                    this.actualValueChangedInternal = null;
                }
            }
        }

        /// <summary>
        /// Handle a data changed from the xt
        /// </summary>
        /// <param name="value">The value.</param>
        internal void DataChangedHandler(TInternal value)
        {
            // The delegate is copied to a local so that a handler removed on another thread
            // between the null check and the call does not cause a null reference.
            EventHandler<EventArgs<TExternal>> handler = actualValueChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<TExternal>(this.convert(value)));
            }
        }

        /// <summary>
        /// Gets the actual value. Retrieves data from the xt.
        /// </summary>
        /// <value>
        /// The actual value.
        /// </value>
        public TExternal ActualValue
        {
            get
            {
                // Not cached: each read queries the platform and runs the conversion again.
                return this.convert(this.getValue());
            }
        }


        /// <summary>
        /// Gets a value indicating whether this instance is available.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is available; otherwise, <c>false</c>.
        /// </value>
        public bool IsAvailable
        {
            get
            {
                // Always true; this type has no availability check of its own.
                return true;
            }
        }
    }
}
