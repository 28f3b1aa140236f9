using System;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models.Classification
{
    /// <summary>
    /// The grain and the X-ray acquisition of one pixel in global (stitched) coordinates.
    /// </summary>
    public class PixelClassificationLookup
    {
        public int GlobalPositionX { get; set; }
        public int GlobalPositionY { get; set; }
        public Guid GrainId { get; set; }
        public int MeasuredPointId { get; set; }
        public MeasuredPoint MeasuredPoint { get; set; }
    }
}
