using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Fractions of given frame ranges; there are as many fractions as ranges.
    /// </summary>
    public class VaridistantFractionation : IVaridistantFractionation
    {
        public IEnumerable<IDoseFractionDefinition> DoseFractions { get; set; } = new List<IDoseFractionDefinition>();

        public int NumberOfFractions => DoseFractions.Count();

        public bool Enabled { get; set; } = true;
    }
}
