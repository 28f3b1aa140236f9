using System;

namespace Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation
{
    /// <summary>
    /// Compares two values within an absolute tolerance, so that a grid stepped by sums of doubles
    /// still reaches its last point.
    /// </summary>
    public class RangeComparer
    {
        /// <summary>
        /// The tolerance of <see cref="Compare(double, double)"/>: a picometre, far below any grid step in metres.
        /// </summary>
        public const double DefaultTolerance = 1e-12;

        public int Compare(double first, double second) => Compare(first, second, DefaultTolerance);

        /// <summary>
        /// -1 when first lies below second by more than the tolerance, 1 when above, else 0.
        /// </summary>
        public int Compare(double first, double second, double tolerance)
        {
            if (Math.Abs(first - second) <= tolerance)
            {
                return 0;
            }

            return first < second ? -1 : 1;
        }
    }
}
