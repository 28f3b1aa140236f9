using System;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models
{
    /// <summary>
    /// A connected piece of a particle.
    /// </summary>
    public class ParticleFragment
    {
        public Guid ParticleId { get; set; }
    }
}
