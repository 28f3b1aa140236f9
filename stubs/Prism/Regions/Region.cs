// Stand-in for Prism.Regions.Region (Prism library): a named region that keeps its views in order.
using System.Collections.ObjectModel;
using System.Threading;

namespace Prism.Regions
{
    public class Region : IRegion
    {
        private readonly ObservableCollection<object> views = new ObservableCollection<object>();

        public Region()
        {
            Views = new ReadOnlyObservableCollection<object>(views);
        }

        public string Name { get; set; }

        /// <summary>
        /// The context on whose thread the region manager creates and adds this region's views: that of the element's
        /// dispatcher for a region of a WPF element; none, the views are created on the calling thread.
        /// </summary>
        public SynchronizationContext SynchronizationContext { get; set; }

        public ReadOnlyObservableCollection<object> Views { get; }

        /// <summary>The region manager that holds this region, once it has been added to one.</summary>
        public IRegionManager RegionManager { get; set; }

        public IRegionManager Add(object view)
        {
            views.Add(view);
            return RegionManager;
        }
    }
}
