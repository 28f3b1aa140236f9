// Stand-in for Prism.Regions.RegionAdapterMappings (Prism library): the region adapter for each
// control type; a control without its own mapping takes that of its nearest base type.
using System;
using System.Collections.Generic;

namespace Prism.Regions
{
    public class RegionAdapterMappings
    {
        private readonly Dictionary<Type, IRegionAdapter> mappings = new Dictionary<Type, IRegionAdapter>();

        public void RegisterMapping(Type controlType, IRegionAdapter adapter)
        {
            if (controlType == null)
            {
                throw new ArgumentNullException(nameof(controlType));
            }
            mappings.Add(controlType, adapter ?? throw new ArgumentNullException(nameof(adapter)));
        }

        public IRegionAdapter GetMapping(Type controlType)
        {
            for (var type = controlType; type != null; type = type.BaseType)
            {
                if (mappings.TryGetValue(type, out var adapter))
                {
                    return adapter;
                }
            }
            throw new KeyNotFoundException($"No region adapter is registered for {controlType}.");
        }
    }
}
