namespace Nano.BasicTypes.Classification
{
    /// <summary>
    /// A centroid in stage coordinates.
    /// </summary>
    public struct StageCentroidCoordinates
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
}
