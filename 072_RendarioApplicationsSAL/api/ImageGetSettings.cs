// Get settings of the microscope access layer that no part holds: which image to wait for, how many frames,
// how long, and optionally the bit depth to recode to and the pixel area to crop to (empty: the whole image).
using System.Drawing;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL
{
    public class ImageGetSettings
    {
        public ImageGetSettings(GetImageValidation validation, int framecount, Time timeout)
            : this(validation, framecount, timeout, null, Rectangle.Empty)
        {
        }

        public ImageGetSettings(GetImageValidation validation, int framecount, Time timeout, int bits)
            : this(validation, framecount, timeout, bits, Rectangle.Empty)
        {
        }

        public ImageGetSettings(GetImageValidation validation, int framecount, Time timeout, Rectangle reducedArea)
            : this(validation, framecount, timeout, null, reducedArea)
        {
        }

        public ImageGetSettings(GetImageValidation validation, int framecount, Time timeout, int? bits, Rectangle reducedArea)
        {
            Validation = validation;
            Framecount = framecount;
            Timeout = timeout;
            Bits = bits;
            ReducedArea = reducedArea;
        }

        public GetImageValidation Validation { get; }

        public int Framecount { get; }

        public Time Timeout { get; }

        public int? Bits { get; }

        public Rectangle ReducedArea { get; }
    }
}
