namespace RENDARIO.Applications.NanoMineral.BasicTypes.Classification.Pyramids.RawAccess
{
    /// <summary>
    /// Pixel statistics of one layer over an image region.
    /// </summary>
    public class ImageRegionStatistics
    {
        public long PixelCount { get; set; }
        public double Sum { get; set; }
    }
}
