using System;
using Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models
{
    /// <summary>
    /// One compositional range of a solid solution, the unit that grains are classified into.
    /// </summary>
    public class SolidSolutionCompositionalRange
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public Guid SolidSolutionGuid { get; set; }
        public string Name { get; set; }

        public SolidSolutionCompositionalRangeId GetTypeSafeId => new SolidSolutionCompositionalRangeId(Id);
    }
}
