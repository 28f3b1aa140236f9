// Stand-in for HalfCircleGeometry of the outside Rendario.AppliedMath library: a half wafer placed by its front-end Y offset.
using Rendario.Common.Quantities;

namespace Rendario.AppliedMath.Shape
{
    public class HalfCircleGeometry : PartialCircleGeometry
    {
        public HalfCircleGeometry(Length diameter, Length offsetYInFrontEnd, Length offsetR)
            : base(diameter, offsetR)
        {
            OffsetYInFrontEnd = offsetYInFrontEnd;
        }

        public Length OffsetYInFrontEnd { get; }
    }
}
