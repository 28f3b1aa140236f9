// Stands in for the maker's algorithms library: makes geometric masks.
using System.Drawing;
using Rendario.Imaging;

namespace Rendario.Applications.Common.Algorithms
{
    public interface IGeometricMaskMaker
    {
        RawImage RectangleMaskMaker(Size imageSize, Rectangle rectangle, int bits, double insideValue, double outsideValue);
    }
}
