using System;
using System.Collections.Generic;
using System.Drawing;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models
{
    /// <summary>
    /// A named solid solution series of minerals, with the compositional ranges it is split into.
    /// </summary>
    public class SolidSolution
    {
        public Guid Guid { get; set; } = Guid.NewGuid();
        public string Name { get; set; }
        public Color Colour { get; set; }
        public Category DanaGroup { get; set; }
        public List<string> CompositionalRangeNames { get; set; } = new List<string>();
    }
}
