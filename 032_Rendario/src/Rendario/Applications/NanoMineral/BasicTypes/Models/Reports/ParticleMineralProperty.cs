using System;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models.Reports
{
    /// <summary>
    /// The area and weight fraction of one compositional range in a particle.
    /// </summary>
    public class ParticleMineralProperty
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public Guid ParticleId { get; set; }
        public Guid CompositionalRangeId { get; set; }
        public double AreaMicronsSquared { get; set; }
        public double WeightFraction { get; set; }
    }
}
