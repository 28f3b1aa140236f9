namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The part of the full scan resolution that a raster scan covers on each axis.
    /// </summary>
    public enum RasterScanImageSize
    {
        Full,
        Quarter,
        Sixteenth,
    }
}
