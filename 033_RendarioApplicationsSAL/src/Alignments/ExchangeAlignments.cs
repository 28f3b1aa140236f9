/*
 * Holds one specimen offset object, created once in the constructor by SalLogger.Create under the
 * name objectName plus ".SpecimenOffset", and returns that same instance from its read-only
 * property.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    internal class ExchangeAlignments : IExchangeAlignments
    {
        private ISpecimenOffset specimenOffset;

        public ExchangeAlignments(ISessionInformation sessionInfo, string objectName)
        {
            specimenOffset = SalLogger.Create<SpecimenOffset, ISpecimenOffset>(sessionInfo, objectName + ".SpecimenOffset");
        }

        public ISpecimenOffset SpecimenOffset
        {
            get { return specimenOffset; }
        }
    }
}
