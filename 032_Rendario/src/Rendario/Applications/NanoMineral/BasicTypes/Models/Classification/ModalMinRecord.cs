using System;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models.Classification
{
    /// <summary>
    /// The weight fraction of one compositional range in a grain.
    /// </summary>
    public class ModalMinRecord
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public Guid GrainId { get; set; }
        public Guid CompositionalRangeId { get; set; }
        public double WeightFraction { get; set; }
    }
}
