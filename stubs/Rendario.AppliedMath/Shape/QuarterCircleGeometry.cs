// Stand-in for QuarterCircleGeometry of the outside Rendario.AppliedMath library: a quarter wafer placed by its corner measuring point and size.
using Rendario.Common.Quantities;

namespace Rendario.AppliedMath.Shape
{
    public class QuarterCircleGeometry : PartialCircleGeometry
    {
        public QuarterCircleGeometry(Length diameter, Point<Length> cornerMeasuringPoint, Length offsetR, Size<Length> size)
            : base(diameter, offsetR)
        {
            CornerMeasuringPoint = cornerMeasuringPoint;
            Size = size;
        }

        public Point<Length> CornerMeasuringPoint { get; }

        public Size<Length> Size { get; }
    }
}
