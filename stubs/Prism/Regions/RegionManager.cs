// Stand-in for Prism.Regions.RegionManager (Prism library): keeps regions by name and the view
// types registered with them. A view is created through the service locator, so that its
// constructor gets its dependencies, when its type is registered with a region that exists, or
// when the region is added.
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
                Regions[regionName].Add(serviceLocator.GetInstance(viewType));
            }
            return this;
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
                    region.Add(serviceLocator.GetInstance(viewType));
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
