// Stand-in for Prism.Regions.RegionManager (Prism library): keeps regions by name and the view
// types registered with them. A view is created through the service locator, so that its
// constructor gets its dependencies, when its type is registered with a region that exists, or
// when the region is added, on the thread of the region's synchronization context where it has one.
using System;
using System.Collections;
using System.Collections.Generic;
using CommonServiceLocator;

namespace Prism.Regions
{
    public class RegionManager : IRegionManager
    {
        private readonly IServiceLocator serviceLocator;
        private readonly Dictionary<string, List<Type>> registeredViews = new Dictionary<string, List<Type>>();

        public RegionManager(IServiceLocator serviceLocator)
        {
            this.serviceLocator = serviceLocator ?? throw new ArgumentNullException(nameof(serviceLocator));
            Regions = new RegionCollection(this);
        }

        public IRegionCollection Regions { get; }

        public IRegionManager RegisterViewWithRegion(string regionName, Type viewType)
        {
            if (!registeredViews.TryGetValue(regionName, out var viewTypes))
            {
                registeredViews[regionName] = viewTypes = new List<Type>();
            }
            viewTypes.Add(viewType);

            if (Regions.ContainsRegionWithName(regionName))
            {
                AddView(Regions[regionName], viewType);
            }
            return this;
        }

        /// <summary>
        /// Makes the region of a shell element through the region adapter mapped for the element's type (the mappings
        /// that the bootstrapper registers) and adds it; the WPF part calls it for each element named with
        /// RegionManager.RegionName.
        /// </summary>
        public IRegion CreateRegion(object regionTarget, string regionName)
        {
            var adapter = serviceLocator.GetInstance<RegionAdapterMappings>().GetMapping(regionTarget.GetType());
            var region = adapter.Initialize(regionTarget, regionName);
            Regions.Add(region);
            return region;
        }

        private void AddView(IRegion region, Type viewType)
        {
            var context = (region as Region)?.SynchronizationContext;
            if (context == null)
            {
                region.Add(serviceLocator.GetInstance(viewType));
                return;
            }
            context.Send(state => region.Add(serviceLocator.GetInstance(viewType)), null);
        }

        private void OnRegionAdded(IRegion region)
        {
            if (region is Region ownRegion)
            {
                ownRegion.RegionManager = this;
            }
            if (registeredViews.TryGetValue(region.Name, out var viewTypes))
            {
                foreach (var viewType in viewTypes)
                {
                    AddView(region, viewType);
                }
            }
        }

        private sealed class RegionCollection : IRegionCollection
        {
            private readonly RegionManager owner;
            private readonly Dictionary<string, IRegion> regions = new Dictionary<string, IRegion>();

            public RegionCollection(RegionManager owner)
            {
                this.owner = owner;
            }

            public IRegion this[string regionName] => regions.TryGetValue(regionName, out var region)
                ? region
                : throw new KeyNotFoundException($"The region manager holds no region named '{regionName}'.");

            public void Add(IRegion region)
            {
                regions.Add(region.Name, region);
                owner.OnRegionAdded(region);
            }

            public bool ContainsRegionWithName(string regionName)
            {
                return regions.ContainsKey(regionName);
            }

            public IEnumerator<IRegion> GetEnumerator()
            {
                return regions.Values.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
