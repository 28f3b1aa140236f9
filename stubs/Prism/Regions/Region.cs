// Stand-in for Prism.Regions.Region (Prism library): a named region that keeps its views in order.
using System.Collections.ObjectModel;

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
