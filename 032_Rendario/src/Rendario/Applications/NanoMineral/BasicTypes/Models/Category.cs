using System;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models
{
    /// <summary>
    /// A class, group, mineral or variety of the Dana classification.
    /// </summary>
    public class Category
    {
        public Guid Guid { get; set; } = Guid.NewGuid();
        public string Name { get; set; }
        public GroupingLevel Level { get; set; }
        public Category Parent { get; set; }
    }
}
