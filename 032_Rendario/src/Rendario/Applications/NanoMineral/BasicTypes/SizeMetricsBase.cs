/*
 * Holds a shape's size measurements in microns together with its convex hull points, all set once
 * in the constructor.
 */
using System.Drawing;
using Rendario.Applications.NanoMineral.Report.Types;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public class SizeMetricsBase
    {
        public SizeMetricsBase(LengthMicrons longAxis, LengthMicrons equivalentCircleDiameter, LengthMicrons equivalentEllipseMinorAxis, PointF[] convexHull)
        {
            LongAxis = longAxis;
            EquivalentCircleDiameter = equivalentCircleDiameter;
            EquivalentEllipseMinorAxis = equivalentEllipseMinorAxis;
            ConvexHull = convexHull;
        }

        public LengthMicrons LongAxis { get; }
        public LengthMicrons EquivalentCircleDiameter { get; }
        public LengthMicrons EquivalentEllipseMinorAxis { get; }
        /// <summary>
        /// The hull array is stored by reference, so later changes made through the caller's array
        /// are visible here.
        /// </summary>
        public PointF[] ConvexHull { get; }
    }
}
