// Stand-in for IFeatureAlignment of the outside Rendario image processing library: hands out the measurers that align images and the drift-corrected integration.
using System.Drawing;
using Rendario.Imaging;

namespace Rendario.ImageProcessing.Interface.Raw
{
    public interface IFeatureAlignment
    {
        IImageShiftMeasurement GetImageShiftMeasurer();

        /// <summary>
        /// A frame integration that aligns each frame to the reference on the region of interest (the whole image where it is empty).
        /// </summary>
        IDriftCorrectedImaging GetDriftCorrectedImaging(RawImage reference, Rectangle regionOfInterest);

        IDriftCorrectedImaging GetDriftCorrectedImaging(RawImage reference);
    }
}
