using System;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models
{
    /// <summary>
    /// A named solid solution series of minerals.
    /// </summary>
    public class SolidSolution
    {
        public Guid Guid { get; set; } = Guid.NewGuid();
        public string Name { get; set; }
    }
}
