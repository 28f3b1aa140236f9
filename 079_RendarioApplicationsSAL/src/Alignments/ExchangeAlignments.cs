/*
 * Groups the exchange alignments. The constructor builds one specimen offset object through
 * SalLogger.Create, named objectName plus ".SpecimenOffset", and exposes it read-only.
 */
using Rendario.Applications.SAL.Infrastructure;

using XtbaseImplementation.Instrument;

namespace Rendario.Applications.SAL.Alignments
{
    class ExchangeAlignments : IExchangeAlignments
    {
        private ISpecimenOffset specimenOffset;

        public ExchangeAlignments(ISessionInformation sessionInfo, string objectName)
        {
            specimenOffset = SalLogger.Create<SpecimenOffset, ISpecimenOffset>(new object[] { sessionInfo, objectName + ".SpecimenOffset" });
        }
        public ISpecimenOffset SpecimenOffset
        {
            get
            {
                return specimenOffset;
            }
        }
    }
}
