/*
 * Integer object-model parameter exposed as IHolderInquiryID, whose session and object name go
 * straight to the base class.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class HolderInquiryID : ObjectModelParameterInteger, IHolderInquiryID
    {
        public HolderInquiryID(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }
}
