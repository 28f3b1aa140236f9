using System.Collections.Specialized;
using System.Linq;
using System.Windows.Controls.Ribbon;
using System.Windows.Threading;
using Prism.Regions;

namespace Applications.SciencesAppsShared.UserInterfaceWpf.Common.Models
{
    /// <summary>
    /// Makes a region of a ribbon: the views added to the region (the modules' ribbon tabs) are the ribbon's items, created on
    /// the ribbon's dispatcher. A tab that tells its order (<see cref="IRibbonTabOrder"/>) stands before the tabs of a later
    /// order; the others stand in the order they were added. It implements IRegionAdapter itself, not over a WPF base type, so
    /// that the container proxy that hands it out loads where WPF does not run.
    /// </summary>
    public class RibbonRegionAdapter : IRegionAdapter
    {
        public IRegion Initialize(object regionTarget, string regionName)
        {
            var ribbon = (Ribbon)regionTarget;
            var region = new Region { Name = regionName, SynchronizationContext = new DispatcherSynchronizationContext(ribbon.Dispatcher) };
            ((INotifyCollectionChanged)region.Views).CollectionChanged += (sender, e) =>
            {
                foreach (var view in e.OldItems ?? new object[0])
                {
                    ribbon.Items.Remove(view);
                }
                foreach (var view in e.NewItems ?? new object[0])
                {
                    var later = view is IRibbonTabOrder tab
                        ? ribbon.Items.OfType<IRibbonTabOrder>().FirstOrDefault(other => other.Order > tab.Order)
                        : null;
                    ribbon.Items.Insert(later == null ? ribbon.Items.Count : ribbon.Items.IndexOf(later), view);
                }
            };
            return region;
        }
    }
}
