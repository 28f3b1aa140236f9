/*
 * Presents a wafer type held in the object model as a SiliconWaferType. The current value is read
 * as a string from the object-model parameter and converted, and a change callback converts the
 * new string the same way before raising ActualValueChanged.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using Rendario.Applications.SAL.Signal;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Positioning
{
    internal class OMWaferType : ObjectModelObject, IWaferType
    {
        private const string WaferTypeOmName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.SpecimenTypeID";

        public SiliconWaferType ActualValue
        {
            get
            {
                string unsignedType = GetOMObject<XT.Common.gen.IParameterString>().Value;
                return this.TranslateToEnum( unsignedType );
            }
        }
        public event System.EventHandler<EventArgs<SiliconWaferType>> ActualValueChanged;

        private void events_OnValueChanged( string value )
        {
            // The handler is copied before the null check so an unsubscribe on another thread
            // cannot null it between check and call; with no subscribers nothing is converted.
            var local = ActualValueChanged;
            if( local != null )
            {
                var calibratedValue = this.TranslateToEnum( value );
                local( this, new EventArgs<SiliconWaferType>( calibratedValue ) );
            }
        }

        SiliconWaferType TranslateToEnum( string type )
        {
            return new SiliconWaferType( type );
        }
    }
}
