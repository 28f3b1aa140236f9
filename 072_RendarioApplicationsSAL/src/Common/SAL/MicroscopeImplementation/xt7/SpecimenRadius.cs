/*
 * Exposes the specimen radius during an exchange as a float control item. Its actual value is read
 * as a Length from the underlying object-model float parameter, or taken from the target value
 * when there is none. A private handler turns a new raw value into an ActualValueChanged
 * notification.
 */
using System;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.SpecimenExchange;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Common.SAL.MicroscopeImplementation.xt7
{
    /// <summary>
    /// Implements a double control item representing the specimen radius during an exchange.
    /// </summary>
    internal class SpecimenRadius : ObjectModelControlItemFloat, ISpecimenRadius
    {
        public SpecimenRadius(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #region ISpecimenRadius members

        /// <summary>
        /// See <see cref="IActualValue{T}.ActualValue"/>
        /// </summary>
        public Length ActualValue
        {
            get
            {
                // When no parameter object is found, the getter falls back to TargetValue, so the
                // actual value then equals the requested radius.
                var parameterFloat = GetOMObject<IParameterFloat>();
                return parameterFloat == null
                    ? new Length(TargetValue)
                    : new Length(parameterFloat.Value);
            }
        }

        /// <summary>
        /// See <see cref="IActualValue{T}.ActualValueChanged"/>
        /// </summary>
        public event EventHandler<Rendario.EventArgs<Length>> ActualValueChanged;

        #endregion

        #region private methods

        private void EventsOnOnValueChanged(double newValue)
        {
            // The null-conditional call skips raising the event when no handler is attached.
            ActualValueChanged?.Invoke(this, new Rendario.EventArgs<Length>(new Length(newValue)));
        }

        #endregion
    }
}
