using System.Collections.Specialized;
using System.Windows.Controls.Ribbon;
using Prism.Regions;

namespace Applications.SciencesAppsShared.UserInterfaceWpf.Common.Models
{
    /// <summary>
    /// Makes a region of a ribbon: the views added to the region (the modules' ribbon tabs) are the ribbon's items,
    /// in the order they were added.
    /// </summary>
    public class RibbonRegionAdapter : IRegionAdapter
    {
        public IRegion Initialize(object regionTarget, string regionName)
        {
            var ribbon = (Ribbon)regionTarget;
            var region = new Region { Name = regionName };
            ((INotifyCollectionChanged)region.Views).CollectionChanged += (sender, e) =>
            {
                foreach (var view in e.OldItems ?? new object[0])
                {
                    ribbon.Items.Remove(view);
                }
                foreach (var view in e.NewItems ?? new object[0])
                {
                    ribbon.Items.Add(view);
                }
            };
            return region;
        }
    }
}
