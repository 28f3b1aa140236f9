// Added: the unit and angle helpers (DoubleAngleExtensions, as the holder calibration check names them) that the activities call on
// plain numbers (SI units: metres, radians, milliseconds for settling times).
using System;

namespace Applications.Tomography.Tasks
{
    public static class DoubleAngleExtensions
    {
        public static double ToRadians(this double degrees) => degrees * Math.PI / 180.0;

        public static double ToDegrees(this double radians) => radians * 180.0 / Math.PI;

        public static double ToMicrons(this double meters) => meters * 1e6;

        public static double FromMicrons(this double microns) => microns * 1e-6;

        public static double ToSeconds(this double milliseconds) => milliseconds / 1000.0;

        /// <summary>The smallest difference of two angles in radians, in [-pi, pi].</summary>
        public static double CalculateAngleDifference(this double angle, double other)
        {
            return Math.IEEERemainder(angle - other, 2 * Math.PI);
        }

        /// <summary>The value rounded to the given number of significant digits.</summary>
        public static double RoundToSignificantDigits(this double value, int digits)
        {
            if (value == 0 || double.IsNaN(value) || double.IsInfinity(value))
            {
                return value;
            }
            var scale = Math.Pow(10, Math.Floor(Math.Log10(Math.Abs(value))) + 1);
            return scale * Math.Round(value / scale, digits);
        }

        public static bool IsEqualToAngle(this double angle, double other, double tolerance) =>
            Math.Abs(angle.CalculateAngleDifference(other)) <= tolerance;

        public static bool IsAngleGreaterThan(this double angle, double other, double tolerance) =>
            angle.CalculateAngleDifference(other) > tolerance;

        public static bool IsAngleGreaterThanOrEqualTo(this double angle, double other, double tolerance) =>
            angle.CalculateAngleDifference(other) >= -tolerance;

        public static bool IsAngleLessThan(this double angle, double other, double tolerance) =>
            angle.CalculateAngleDifference(other) < -tolerance;

        public static bool IsAngleLessThanOrEqualTo(this double angle, double other, double tolerance) =>
            angle.CalculateAngleDifference(other) <= tolerance;

        public static bool IsAbsAngleGreaterThan(this double angle, double limit) => Math.Abs(angle) > limit;

        public static double RoundToClosestAngleInDegrees(this double radians, int decimals) =>
            Math.Round(radians.ToDegrees(), decimals);
    }
}
