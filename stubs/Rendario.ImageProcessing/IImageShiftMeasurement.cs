// Stand-in for IImageShiftMeasurement of the outside Rendario image processing library: measures how far one image is shifted against another.
using System.Windows;
using Rendario.Imaging;

namespace Rendario.ImageProcessing.Interface.Raw
{
    public interface IImageShiftMeasurement
    {
        /// <summary>
        /// The shift in pixels by which the image's content lies from where it lies in the reference.
        /// </summary>
        Point MeasureImageAlignment(RawImage reference, RawImage image);
    }
}
