// Stand-in for Prism.Regions.ItemsControlRegionAdapter (Prism library): the control's items are its region's
// views, in the order they were added.
using System.Windows.Controls;

namespace Prism.Regions
{
    public class ItemsControlRegionAdapter : RegionAdapterBase<ItemsControl>
    {
        protected override void Adapt(IRegion region, ItemsControl regionTarget)
        {
            regionTarget.ItemsSource = region.Views;
        }
    }
}
