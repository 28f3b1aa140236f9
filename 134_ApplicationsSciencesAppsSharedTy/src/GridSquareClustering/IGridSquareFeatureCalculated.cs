/*
 * Extends a cropped grid square with its feature vector, the level below the clustered square.
 */
namespace Applications.SciencesAppsShared.Types.GridSquareClustering
{
    public interface IGridSquareFeatureCalculated : IGridSquareCropped
    {
        double[] FeatureVector { get; }
    }
}
