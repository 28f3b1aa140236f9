// Stand-in for Prism.Regions.IRegion (Prism library): a named place in the shell that holds views.
using System.Collections.ObjectModel;

namespace Prism.Regions
{
    public interface IRegion
    {
        string Name { get; set; }

        /// <summary>The views in the order they were added; a region adapter follows its changes.</summary>
        ReadOnlyObservableCollection<object> Views { get; }

        IRegionManager Add(object view);
    }
}
