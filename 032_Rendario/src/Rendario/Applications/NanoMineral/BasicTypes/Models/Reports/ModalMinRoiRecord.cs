/*
 * Row recording the area of one compositional range inside one region of interest of a tile set.
 * The typed ids are unwrapped to plain Guids.
 */
using System;
using Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models.Reports
{
    /// <summary>
    /// The area of one compositional range in a region of interest.
    /// </summary>
    public class ModalMinRoiRecord
    {
        /// <summary>
        /// Both compositionalRangeId and regionOfInterest are dereferenced, so passing null for
        /// either throws NullReferenceException.
        /// </summary>
        public ModalMinRoiRecord(Guid tileSetId, SolidSolutionCompositionalRangeId compositionalRangeId, RegionOfInterest regionOfInterest, double areaMicronsSquared)
        {
            TileSetId = tileSetId;
            CompositionalRangeId = compositionalRangeId.AsGuid;
            RegionOfInterestId = regionOfInterest.Id;
            AreaMicronsSquared = areaMicronsSquared;
        }

        /// <summary>
        /// Leaves TileSetId, CompositionalRangeId and RegionOfInterestId as Guid.Empty; only Id
        /// gets a fresh Guid.
        /// </summary>
        public ModalMinRoiRecord()
        {
        }

        public Guid Id { get; set; } = Guid.NewGuid();
        public Guid TileSetId { get; set; }
        public Guid CompositionalRangeId { get; set; }
        public Guid RegionOfInterestId { get; set; }
        public double AreaMicronsSquared { get; set; }
    }
}
