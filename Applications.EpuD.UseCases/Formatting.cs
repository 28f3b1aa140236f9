namespace Applications.EpuD.UseCases.Helpers
{
    using System.Globalization;

    /// <summary>
    ///     Formats values for the user.
    /// </summary>
    public static class Formatting
    {
        /// <summary>
        ///     An angle in degrees with the given number of decimals and the degree sign, such as 60.00°.
        /// </summary>
        public static string Degrees(double angleInDegrees, int decimals)
        {
            return angleInDegrees.ToString("F" + decimals, CultureInfo.InvariantCulture) + "°";
        }
    }
}
