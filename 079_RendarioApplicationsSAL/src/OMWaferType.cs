/*
 * Exposes the wafer type read as a string from an object-model parameter as a SiliconWaferType,
 * and re-raises changes to it as typed events. ActualValue reads the parameter afresh on every
 * get, and the change handler converts the incoming string through the same TranslateToEnum, so
 * both paths yield matching values.
 */
using Rendario.Applications.SAL.Infrastructure;
using DEV = Rendario.XT.Common.gen;
using System;

namespace Rendario.Applications.SAL
{
    internal partial class OMWaferType : ObjectModelObject, IWaferType
	{
        private const string WaferTypeOmName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.SpecimenTypeID";


		public SiliconWaferType ActualValue
		{
			get
			{
                string currentType = this.GetOMObject<DEV.IParameterString>().Value;                

				return TranslateToEnum(currentType);
			}
		}

		public event EventHandler<Rendario.EventArgs<SiliconWaferType>> ActualValueChanged;
		private void events_OnValueChanged(string value)
		{
			// Copying the delegate to a local before the null check means a handler removed
			// between the check and the call cannot cause a null invocation.
			EventHandler<Rendario.EventArgs<SiliconWaferType>> handler = this.ActualValueChanged;
			if (handler != null)
				handler(this, new Rendario.EventArgs<SiliconWaferType>(TranslateToEnum(value)));
		}

        private SiliconWaferType TranslateToEnum(string type)
        {
            return new SiliconWaferType(type);
        }
    }
}
