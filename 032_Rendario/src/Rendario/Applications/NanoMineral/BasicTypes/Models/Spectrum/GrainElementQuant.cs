using System;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models.Spectrum
{
    /// <summary>
    /// The weight percentage of one element in a grain, from its quantified spectrum.
    /// </summary>
    public class GrainElementQuant
    {
        public Guid GrainId { get; set; }
        public int AtomicNumber { get; set; }
        public double WeightPercent { get; set; }
    }
}
