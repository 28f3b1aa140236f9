using System;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models
{
    /// <summary>
    /// A particle found in a measurement.
    /// </summary>
    public class Particle
    {
        public Guid Id { get; set; }
    }
}
