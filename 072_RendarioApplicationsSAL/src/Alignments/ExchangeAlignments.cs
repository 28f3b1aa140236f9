/*
 * Groups the exchange alignment items. The constructor creates one specimen offset object through
 * SalLogger.Create, naming it by appending ".SpecimenOffset" to the given object name, and the
 * property returns that same object.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    internal class ExchangeAlignments : IExchangeAlignments
    {
        public ExchangeAlignments(ISessionInformation sessionInfo, string objectName)
        {
            specimenOffset = SalLogger.Create<SpecimenOffset, Alignments.ISpecimenOffset>(sessionInfo,
                objectName + ".SpecimenOffset");
        }

        private ISpecimenOffset specimenOffset;

        public ISpecimenOffset SpecimenOffset
        {
            get
            {
                return specimenOffset;
            }
        }
    }
}
