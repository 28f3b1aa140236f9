namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// A Gaussian band edge: its radius and its smoothing width (sigma), as lengths on the specimen or as frequencies.
    /// </summary>
    public class BandPassFilter
    {
        public double Radius { get; set; }

        public double Sigma { get; set; }
    }
}
