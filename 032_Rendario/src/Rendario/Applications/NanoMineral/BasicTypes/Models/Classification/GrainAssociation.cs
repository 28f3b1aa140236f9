using System;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models.Classification
{
    /// <summary>
    /// Two grains that touch, with the length of the boundary they share in pixels.
    /// </summary>
    public class GrainAssociation
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public Guid GrainId { get; set; }
        public Guid AssociatedGrainId { get; set; }
        public long SharedBoundaryPixels { get; set; }
    }
}
