// Stands in for the maker's algorithms library: an intensity image with one value inside a rectangle and another around it.
using System.Drawing;
using Rendario.Imaging;

namespace Rendario.Applications.Common.Algorithms
{
    public class GeometricMaskMaker : IGeometricMaskMaker
    {
        public RawImage RectangleMaskMaker(Size imageSize, Rectangle rectangle, int bits, double insideValue, double outsideValue)
        {
            var mask = new RawImage(imageSize, RawImage.Encoding.INTENSITY, bits, RawImage.Access.All);
            using (var ripl = new RIPL())
            {
                ripl.Basic.SetTo(mask, outsideValue);
                ripl.Basic.SetTo(mask, insideValue, Rectangle.Intersect(rectangle, new Rectangle(Point.Empty, imageSize)));
            }
            return mask;
        }
    }
}
