using System.Collections.Generic;

namespace Rendario.Applications.NanoMineral.BasicTypes.ProcessedResultsRendering
{
    /// <summary>
    /// Shows element layers, by atomic number.
    /// </summary>
    public class ElementDisplayOptions : DisplayOptions
    {
        public IReadOnlyList<int> ElementLayers { get; set; } = new List<int>();
    }
}
