using System.Collections.Generic;
using System.Drawing;
using Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions;

namespace Rendario.Applications.NanoMineral.BasicTypes.ProcessedResultsRendering
{
    /// <summary>
    /// A compositional range with its name and colour at each grouping level.
    /// </summary>
    public class MineralLayer
    {
        public SolidSolutionCompositionalRangeId Id { get; set; }
        public IReadOnlyList<string> Name { get; set; }
        public IReadOnlyList<Color> Colour { get; set; }
    }
}
