/*
 * Plain record for one row of HolderInquiry's table; when an ID matches, its fields are copied one
 * by one into the observable holder properties.
 */
namespace Rendario.Applications.SAL.SpecimenExchange
{
    class HolderDetails
    {
        public int InquiryID { get; set; }

        public bool CanFlipSamples { get; set; }

        public bool CanHoldWafer { get; set; }

        public double WaferCapacity { get; set; }

        public string HolderNameInquiryID { get; set; }

        public string DefaultSample { get; set; }
    }
}
