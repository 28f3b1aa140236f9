using System.Collections.Generic;
using System.Drawing;

namespace Rendario.Applications.NanoMineral.BasicTypes.ProcessedResultsRendering
{
    /// <summary>
    /// Shows the compositional ranges, each in its colour at the chosen grouping level.
    /// </summary>
    public class MineralDisplayOptions : DisplayOptions
    {
        public int Level { get; set; }
        public IReadOnlyList<MineralLayer> MineralLayers { get; set; } = new List<MineralLayer>();
        public UnclassifiedDisplayOptions UnclassifiedDisplayOptions { get; set; } = new UnclassifiedDisplayOptions();
    }

    public class UnclassifiedDisplayOptions
    {
        public bool Enabled { get; set; }
        public Color Color { get; set; }
    }
}
