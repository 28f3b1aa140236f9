using System;
using System.Drawing;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models.Reports
{
    /// <summary>
    /// A region of a measurement that results are reported for; the whole measurement has its own
    /// number.
    /// </summary>
    public class RegionOfInterest
    {
        public const int EntireMeasurementRoiCode = -1;

        public RegionOfInterest(Guid tileSetId, Rectangle area, int roiNumber = EntireMeasurementRoiCode)
        {
            TileSetId = tileSetId;
            Area = area;
            RoiNumber = roiNumber;
        }

        public Guid Id { get; set; } = Guid.NewGuid();
        public Guid TileSetId { get; set; }
        public int RoiNumber { get; set; }
        public Rectangle Area { get; set; }
    }
}
