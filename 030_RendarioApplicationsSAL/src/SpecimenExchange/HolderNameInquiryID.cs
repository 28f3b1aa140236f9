/*
 * String object-model parameter exposed as IHolderNameInquiryID, with the session and object name
 * handed directly to the base class.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class HolderNameInquiryID : ObjectModelParameterString, IHolderNameInquiryID
    {
        public HolderNameInquiryID(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }
}
