using System;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models.Reports
{
    /// <summary>
    /// The weight percentage of one element in a particle.
    /// </summary>
    public class ParticleCompositionProperty
    {
        public Guid ParticleId { get; set; }
        public int AtomicNumber { get; set; }
        public double WeightPercent { get; set; }
    }
}
