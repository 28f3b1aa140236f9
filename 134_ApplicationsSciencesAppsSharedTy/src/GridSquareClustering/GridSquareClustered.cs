namespace Applications.SciencesAppsShared.Types.GridSquareClustering
{
    /// <summary>
    /// A grid square with its feature vector and the cluster it was put in.
    /// </summary>
    public class GridSquareClustered : GridSquareFeatureCalculated, IGridSquareClustered
    {
        public GridSquareClustered(IGridSquareFeatureCalculated square, int clusterIndex)
            : base(square, square.FeatureVector)
        {
            ClusterIndex = clusterIndex;
        }

        public int ClusterIndex { get; }
    }
}
