using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Common.Types;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Height of the the quarter wafer
    /// </summary>
    internal partial class QuarterWaferHeight : ObjectModelObject, IQuarterWaferHeight
    {
        /// <summary>
        /// Object model name.
        /// </summary>
        private const string QQWSideHeight = "Instrument.Alignments.Exchange.QQWSideHeight";

        #region IQuarterWaferHeight Members

        /// <summary>
        /// Gets the actual height of the quarter wafer.
        /// </summary>
        /// <value>
        /// The actual value.
        /// </value>
        /// <exception cref="InvalidCastException">Specification of object property of type double.</exception>
        public Length ActualValue
        {
            get
            {
                // The object-model float is wrapped in base units with no prefix; an object of
                // another type throws InvalidCastException.
                return new Length(this.GetOMObject<IParameterFloat>().Value, SIPrefix.None);
            }
        }

        /// <summary>
        /// Occurs when the actual value has been changed.
        /// </summary>
        public event EventHandler<Rendario.EventArgs<Length>> ActualValueChanged;

        /// <summary>
        /// Converts the raw double to a Length in base units before raising ActualValueChanged.
        /// </summary>
        private void events_OnValueChanged(double value)
        {
            EventHandler<Rendario.EventArgs<Length>> actualValueChanged = this.ActualValueChanged;
            if (actualValueChanged != null)
            {
                actualValueChanged(this, new Rendario.EventArgs<Length>(new Length(value, SIPrefix.None)));
            }
        }
        #endregion
    }
}
