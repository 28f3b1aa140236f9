/*
 * Binds the holder's SelectedPostLoadActions string at a fixed address and lets callers read or
 * write it as PostLoadAction flags.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class SelectedPostLoadActions : ObjectModelParameterString, ISelectedPostLoadActions
    {
        private const string ObjectAddress = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.SelectedPostLoadActions";
        public SelectedPostLoadActions(ISessionInformation sessionInfo) : base(sessionInfo, ObjectAddress)
        {
        }
        /// <summary>
        /// Writing MakeNavCamPicture stores "Take Navigation camera picture", and reading that text
        /// back yields MakeNavCamPicture again.
        /// </summary>
        public PostLoadAction EnumValue
        { 
            get => XtPostLoadActionConverter.StringToEnum(ActualValue); 
            set => ActualValue = XtPostLoadActionConverter.EnumToString(value); 
        }
    }
}
