// Stand-in for Prism.Regions.IRegionCollection (Prism library): the regions of a region manager,
// by name.
using System.Collections.Generic;

namespace Prism.Regions
{
    public interface IRegionCollection : IEnumerable<IRegion>
    {
        IRegion this[string regionName] { get; }

        void Add(IRegion region);

        bool ContainsRegionWithName(string regionName);
    }
}
