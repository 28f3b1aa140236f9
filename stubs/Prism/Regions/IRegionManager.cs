// Stand-in for Prism.Regions.IRegionManager (Prism library): keeps the shell's regions by name and
// the view types registered with each.
namespace Prism.Regions
{
    public interface IRegionManager
    {
        IRegionCollection Regions { get; }

        IRegionManager RegisterViewWithRegion(string regionName, System.Type viewType);
    }
}
