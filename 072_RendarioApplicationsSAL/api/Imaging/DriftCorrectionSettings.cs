// Settings of the microscope access layer that no part holds: where drift-corrected frame integration aligns the frames,
// and how the histogram of the result is stretched when the grab asks for it.
using System.Windows;

namespace Rendario.Applications.SAL.Imaging
{
    public class DriftCorrectionSettings
    {
        /// <summary>
        /// The alignment region, as fractions of the frame; an empty region is the whole frame.
        /// </summary>
        public Rect RegionOfInterest { get; set; } = Rect.Empty;

        /// <summary>
        /// The fraction of the darkest pixels that the stretch clips to the bottom grey level.
        /// </summary>
        public double BottomTailFraction { get; set; }

        /// <summary>
        /// The fraction of the brightest pixels that the stretch clips to the top grey level.
        /// </summary>
        public double TopTailFraction { get; set; }

        public double BottomGrayLevel { get; set; }

        public double TopGrayLevel { get; set; } = 255;
    }
}
