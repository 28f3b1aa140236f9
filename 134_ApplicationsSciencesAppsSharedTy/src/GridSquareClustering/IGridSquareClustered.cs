/*
 * Extends a feature-calculated grid square with the index of the cluster it falls in.
 */
namespace Applications.SciencesAppsShared.Types.GridSquareClustering
{
    public interface IGridSquareClustered : IGridSquareFeatureCalculated
    {
        int ClusterIndex { get; }
    }
}
