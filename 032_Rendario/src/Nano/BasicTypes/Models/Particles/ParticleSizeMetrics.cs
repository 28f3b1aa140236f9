using System;

namespace Nano.BasicTypes.Models.Particles
{
    /// <summary>
    /// Size measurements of a particle.
    /// </summary>
    public class ParticleSizeMetrics
    {
        public Guid ParticleGuid { get; set; }
        public double AreaMicronsSquared { get; set; }
        public double EquivalentCircleDiameterMicrons { get; set; }
    }
}
