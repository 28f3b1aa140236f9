/*
 * Reports whether the holder supports quarter wafers by reading a boolean object-model parameter,
 * and re-raises changes to it as bool events. The wafer views require this value to be true before
 * they count as available.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Diagnostics.CodeAnalysis;
using DEV = Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL
{
    internal partial class QuarterWaferSupport : ObjectModelObject, IQuarterWaferSupport
    {
        private const string QQWSupported = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.QQWSupported";

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        private void EventsOnOnValueChanged(bool newValue)
        {
            EventHandler<Rendario.EventArgs<bool>> handler = this.ActualValueChanged;
            if (handler != null)
                handler(this, new Rendario.EventArgs<bool>(newValue));
        }

        public bool ActualValue
        {
            // The parameter is read on each get, so no value is cached between calls.
            get { return this.GetOMObject<DEV.IParameterBoolean>().Value; }
        }

        public event EventHandler<Rendario.EventArgs<bool>> ActualValueChanged;
    }
}
