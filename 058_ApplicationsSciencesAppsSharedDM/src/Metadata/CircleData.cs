using System.Windows;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Metadata
{
    /// <summary>
    /// Data class for a circle with no pen stroke.
    /// </summary>
    public class CircleData
    {
        /// <summary>
        /// The Center coordinates of the Circle
        /// </summary>
        public CoordinateXY Center { get; }

        /// <summary>
        /// The radius of the circle.
        /// </summary>
        public double Radius { get; }

        /// <summary>
        /// The constructor is used to create a new circle.
        /// </summary>
        /// <param name="center">The point of origin of the circle.</param>
        /// <param name="radius">The radius of the circle.</param>
        public CircleData(Point center, double radius)
        {
            // The WPF Point is copied into a CoordinateXY, so later changes to the caller's Point
            // do not reach Center.
            this.Center = new CoordinateXY {X = center.X, Y = center.Y};
            // The radius is stored as given, with no check for zero, negative or NaN values.
            this.Radius = radius;
        }
    }

    /// <summary>
    /// Data class for a 2D coordinates bound to double precision. Also a point.
    /// </summary>
    public class CoordinateXY
    {
        /// <summary>
        /// Setters stay public, so Center's X and Y can change after construction even though
        /// Center itself is get-only.
        /// </summary>
        public double X { get; set; }
        public double Y { get; set; }
        public CoordinateXY() { }
    }
}
