// Stand-in for Prism.Regions.ContentControlRegionAdapter (Prism library): the control shows one view of its region,
// the first that the region holds (the stand-in has no view activation).
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Controls;

namespace Prism.Regions
{
    public class ContentControlRegionAdapter : RegionAdapterBase<ContentControl>
    {
        protected override void Adapt(IRegion region, ContentControl regionTarget)
        {
            ((INotifyCollectionChanged)region.Views).CollectionChanged += (sender, e) => regionTarget.Content = region.Views.FirstOrDefault();
        }
    }
}
