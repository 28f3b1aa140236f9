/*
 * Groups exchange alignments. It holds one specimen offset, created through SalLogger.Create at
 * the object name plus ".SpecimenOffset", and returns that same instance on every read.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    internal class ExchangeAlignments : IExchangeAlignments
    {
        public ExchangeAlignments(ISessionInformation sessionInfo, string objectName)
        {
            specimenOffset = SalLogger.Create<SpecimenOffset, ISpecimenOffset>(sessionInfo, objectName + ".SpecimenOffset");
        }

        private ISpecimenOffset specimenOffset;

        #region IExchangeAlignments Members

        public ISpecimenOffset SpecimenOffset
        {
            get { return specimenOffset; }
        }

        #endregion
    }
}
