using System.Collections.Generic;

namespace Rendario.Applications.NanoMineral.BasicTypes.MineralDatabase
{
    /// <summary>
    /// A mineral variation with the values of its custom properties.
    /// </summary>
    public class MineralVariation
    {
        public MineralVariationId Id { get; set; }
        public IReadOnlyDictionary<PropertyDescriptorId, CustomMineralProperty> CustomProperties { get; set; } = new Dictionary<PropertyDescriptorId, CustomMineralProperty>();
    }
}
