using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Common.Types;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Width of the quarter wafer
    /// </summary>
    internal partial class QuarterWaferWidth : ObjectModelObject, IQuarterWaferWidth
    {
        /// <summary>
        /// Object model name.
        /// </summary>
        private const string QQWSideWidth = "Instrument.Alignments.Exchange.QQWSideWidth";


        #region IQuarterWaferWidth Members

        /// <summary>
        /// Gets the actual width of the quarter wafer.
        /// </summary>
        /// <value>
        /// The actual value.
        /// </value>
        /// <exception cref="InvalidCastException">Specification of object property of type double.</exception>
        public Length ActualValue
        {
            get
            {
                // Read in base units with no prefix; PartialWafer pairs it with the height as the
                // quarter-wafer size.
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
