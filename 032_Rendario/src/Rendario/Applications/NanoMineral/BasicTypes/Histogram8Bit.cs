namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    /// Counts of the 256 grey levels of an 8-bit image.
    /// </summary>
    public class Histogram8Bit
    {
        public long[] Counts { get; } = new long[256];
    }
}
