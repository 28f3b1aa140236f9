/*
 * Wraps a collection of RIA grid nodes behind indexed access and a count.
 */
using Rendario.Imaging.RIA;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    public interface IRiaGridNodeCollectionWrapper
    {
        GridNode Item(int index);
        int Count { get; }
    }
}
