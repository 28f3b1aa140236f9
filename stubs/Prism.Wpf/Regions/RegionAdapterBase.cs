// Stand-in for Prism.Regions.RegionAdapterBase<T> (Prism library): makes the region of an element of type T, whose
// views the region manager creates on the element's dispatcher, and lets the derived adapter keep the element
// showing them.
using System.Windows.Threading;

namespace Prism.Regions
{
    public abstract class RegionAdapterBase<T> : IRegionAdapter
        where T : DispatcherObject
    {
        public IRegion Initialize(T regionTarget, string regionName)
        {
            var region = new Region
            {
                Name = regionName,
                SynchronizationContext = new DispatcherSynchronizationContext(regionTarget.Dispatcher),
            };
            Adapt(region, regionTarget);
            return region;
        }

        IRegion IRegionAdapter.Initialize(object regionTarget, string regionName)
        {
            return Initialize((T)regionTarget, regionName);
        }

        protected abstract void Adapt(IRegion region, T regionTarget);
    }
}
