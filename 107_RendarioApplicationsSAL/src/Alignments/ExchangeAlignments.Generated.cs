using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>
    /// Represents an Exchange Alignments Service.
    /// </summary>
    internal class ExchangeAlignments : IExchangeAlignments
    {
        private ISpecimenOffset specimenOffset;

        /// <summary>
        /// Creates an instance of this Type.
        /// </summary>
        public ExchangeAlignments(ISessionInformation sessionInfo, string objectName)
        {
            // The child object name is the given object name with ".SpecimenOffset" appended.
            specimenOffset = SalLogger.Create<SpecimenOffset, ISpecimenOffset>(sessionInfo, objectName + ".SpecimenOffset");
        }

        /// <summary>
        /// Gets the specimen offset service.
        /// </summary>
        public ISpecimenOffset SpecimenOffset
        {
            get
            {
                return specimenOffset;
            }
        }
    }
}
