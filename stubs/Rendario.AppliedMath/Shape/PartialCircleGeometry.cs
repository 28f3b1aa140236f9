// Stand-in for PartialCircleGeometry of the outside Rendario.AppliedMath library: the outline of a wafer cut from a circle of the given diameter.
using Rendario.Common.Quantities;

namespace Rendario.AppliedMath.Shape
{
    public abstract class PartialCircleGeometry
    {
        protected PartialCircleGeometry(Length diameter, Length offsetR)
        {
            Diameter = diameter;
            OffsetR = offsetR;
        }

        public Length Diameter { get; }

        /// <summary>
        /// Distance of the measuring ruler from the wafer centre.
        /// </summary>
        public Length OffsetR { get; }
    }
}
