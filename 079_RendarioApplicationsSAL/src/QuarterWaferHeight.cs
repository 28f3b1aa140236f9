/*
 * Reads a float object-model parameter as the quarter-wafer side height. It returns a Length in
 * the base unit and re-raises value changes as Length events.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System;
using DEV = Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL
{
    internal partial class QuarterWaferHeight : ObjectModelObject, IQuarterWaferHeight
    {
        private const string QQWSideHeight = "Instrument.Alignments.Exchange.QQWSideHeight";

        public Length ActualValue
        {
            get { return new Length(this.GetOMObject<DEV.IParameterFloat>().Value, Rendario.Common.Types.SIPrefix.None); }
        }

        public event EventHandler<Rendario.EventArgs<Length>> ActualValueChanged;
        /// <summary>
        /// The raw double is wrapped with the same base-unit conversion as ActualValue, so event
        /// data and direct reads agree.
        /// </summary>
        private void events_OnValueChanged(double value)
        {
            EventHandler<Rendario.EventArgs<Length>> handler = this.ActualValueChanged;
            if (handler != null)
                handler(this, new Rendario.EventArgs<Length>(new Length(value, Rendario.Common.Types.SIPrefix.None)));
        }
    }
}
