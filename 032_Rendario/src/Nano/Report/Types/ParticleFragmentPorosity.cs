namespace Nano.Report.Types
{
    /// <summary>
    /// The pore pixels found in one particle fragment.
    /// </summary>
    public class ParticleFragmentPorosity
    {
        public long PorePixelCount { get; set; }
        public long TotalPixelCount { get; set; }
    }
}
