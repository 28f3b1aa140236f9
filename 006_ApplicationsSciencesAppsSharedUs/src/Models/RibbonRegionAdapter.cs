using System.Collections.Specialized;
using System.Linq;
using System.Windows.Controls.Ribbon;
using Prism.Regions;

namespace Applications.SciencesAppsShared.UserInterfaceWpf.Common.Models
{
    /// <summary>
    /// Makes a region of a ribbon: the views added to the region (the modules' ribbon tabs) are the ribbon's items. A tab
    /// that tells its order (<see cref="IRibbonTabOrder"/>) stands before the tabs of a later order; the others stand in
    /// the order they were added.
    /// </summary>
    public class RibbonRegionAdapter : RegionAdapterBase<Ribbon>
    {
        protected override void Adapt(IRegion region, Ribbon regionTarget)
        {
            ((INotifyCollectionChanged)region.Views).CollectionChanged += (sender, e) =>
            {
                foreach (var view in e.OldItems ?? new object[0])
                {
                    regionTarget.Items.Remove(view);
                }
                foreach (var view in e.NewItems ?? new object[0])
                {
                    var later = view is IRibbonTabOrder tab
                        ? regionTarget.Items.OfType<IRibbonTabOrder>().FirstOrDefault(other => other.Order > tab.Order)
                        : null;
                    regionTarget.Items.Insert(later == null ? regionTarget.Items.Count : regionTarget.Items.IndexOf(later), view);
                }
            };
        }
    }
}
