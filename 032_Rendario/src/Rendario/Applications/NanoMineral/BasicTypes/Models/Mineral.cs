using System;
using System.Collections.Generic;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models
{
    /// <summary>
    /// A reference mineral: its name and its elemental composition in weight percent.
    /// </summary>
    public class Mineral
    {
        public Guid Guid { get; set; } = Guid.NewGuid();
        public string Name { get; set; }
        public List<MineralComponent> ListComponents { get; set; } = new List<MineralComponent>();
    }
}
