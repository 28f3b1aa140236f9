namespace Applications.SciencesAppsShared.Types.GridSquareClustering
{
    /// <summary>
    /// A cropped grid square with its feature vector.
    /// </summary>
    public class GridSquareFeatureCalculated : GridSquareCropped, IGridSquareFeatureCalculated
    {
        public GridSquareFeatureCalculated(IGridSquareCropped square, double[] featureVector)
            : base(square.Image, square.Mask, square.TileId, square.NodeId)
        {
            FeatureVector = featureVector;
        }

        public double[] FeatureVector { get; }
    }
}
