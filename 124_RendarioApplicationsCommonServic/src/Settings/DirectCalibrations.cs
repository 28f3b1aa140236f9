using System.Drawing;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// The calibrations a preset keeps itself: the image shift, the I0 measurement and the beam
    /// shift in the cryo box.
    /// </summary>
    public class DirectCalibrations
    {
        public SizeF ImageShift { get; set; }

        public I0Measurement I0 { get; set; } = new I0Measurement();

        public PointF CryoBoxImageBeamShift { get; set; }
    }
}
