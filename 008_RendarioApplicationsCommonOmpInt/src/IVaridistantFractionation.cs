using System.Collections.Generic;

namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IVaridistantFractionation : IFractionationType
    {
        /// <summary>
        /// The frame ranges of the fractions, in order.
        /// </summary>
        IEnumerable<IDoseFractionDefinition> DoseFractions { get; }
    }
}
