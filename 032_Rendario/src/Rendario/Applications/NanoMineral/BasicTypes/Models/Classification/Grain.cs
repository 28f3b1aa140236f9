/*
 * One classified grain with the Guids of its particle and range, its bounding box and its measured
 * properties. It also holds lists of its per-range weight fractions and of the grains it touches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models.Classification
{
    /// <summary>
    /// A connected area of one compositional range inside a particle.
    /// </summary>
    public class Grain
    {
        /// <summary>
        /// Each new Grain gets a fresh Guid. Both lists start empty, never null, so callers can add
        /// to them at once.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();
        public Guid ParticleId { get; set; }
        public Guid CompositionalRangeId { get; set; }
        public SolidSolutionCompositionalRange CompositionalRange { get; set; }
        public Rectangle Bounds { get; set; }
        public GrainProperty PropertyData { get; set; }
        public List<ModalMinRecord> ModalMinRecords { get; set; } = new List<ModalMinRecord>();
        public List<GrainAssociation> Associations { get; set; } = new List<GrainAssociation>();
    }
}
