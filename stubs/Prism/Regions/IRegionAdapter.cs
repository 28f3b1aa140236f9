// Stand-in for Prism.Regions.IRegionAdapter (Prism library): makes a region for a control of the
// shell and keeps the control showing the region's views.
namespace Prism.Regions
{
    public interface IRegionAdapter
    {
        IRegion Initialize(object regionTarget, string regionName);
    }
}
