namespace Rendario.Applications.NanoMineral.BasicTypes.Models.Classification
{
    /// <summary>
    /// An X-ray acquisition at one point, with its stored raw spectrum.
    /// </summary>
    public class MeasuredPoint
    {
        public int Id { get; set; }
        public int RawSpectrumId { get; set; }
        public double LiveTime { get; set; }
        public double RealTime { get; set; }
        public bool IsLongAcquisition { get; set; }
    }
}
