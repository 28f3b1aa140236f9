/*
 * Reads a holder specimen type as a string parameter from the object model and wraps it in a
 * SiliconWaferType. The private change handler uses the same conversion and raises
 * ActualValueChanged with the result.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Object model implementation of the <see cref="IWaferType"/> interface.
    /// </summary>
    internal class OMWaferType : ObjectModelObject, IWaferType
    {
        private const string WaferTypeOmName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.SpecimenTypeID";

        /// <inheritdoc/>
        public SiliconWaferType ActualValue
        {
            get
            {
                // The string is read anew on every access; nothing is cached here.
                string typeString = GetOMObject<Rendario.XT.Common.gen.IParameterString>().Value;
                return TranslateToEnum(typeString);
            }
        }

		/// <inheritdoc/>
		public event EventHandler<Rendario.EventArgs<SiliconWaferType>> ActualValueChanged;

		private void events_OnValueChanged(string value)
		{
            // Copying the delegate to a local means the check and the call use one delegate, even
            // if a handler unsubscribes meanwhile.
            EventHandler<Rendario.EventArgs<SiliconWaferType>> handler = ActualValueChanged;
            handler?.Invoke(this, new Rendario.EventArgs<SiliconWaferType>(TranslateToEnum(value)));
		}
		private SiliconWaferType TranslateToEnum(string type)
		{
			// The string is handed unchanged to the SiliconWaferType constructor, with no mapping
			// or check here.
			return new SiliconWaferType(type);
		}
	}
}
