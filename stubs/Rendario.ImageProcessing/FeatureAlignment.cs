// Stand-in for the feature alignment of the outside Rendario image processing library.
using System.Drawing;
using Rendario.Imaging;

namespace Rendario.ImageProcessing.Interface.Raw
{
    internal class FeatureAlignment : IFeatureAlignment
    {
        public IImageShiftMeasurement GetImageShiftMeasurer()
        {
            return new ImageShiftMeasurement();
        }

        public IDriftCorrectedImaging GetDriftCorrectedImaging(RawImage reference, Rectangle regionOfInterest)
        {
            return new DriftCorrectedImaging(reference, regionOfInterest);
        }

        public IDriftCorrectedImaging GetDriftCorrectedImaging(RawImage reference)
        {
            return new DriftCorrectedImaging(reference, Rectangle.Empty);
        }
    }
}
