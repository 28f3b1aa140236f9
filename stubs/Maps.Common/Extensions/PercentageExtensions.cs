// Stands in for the Maps host's conversions between a plug-in percentage (a double, in percent) and
// Rendario.Types' Percentage.
using Rendario.Types;

namespace Maps.Common.Extensions
{
    public static class PercentageExtensions
    {
        public static double ToDouble(this Percentage percentage) => percentage?.RawValue ?? 0.0;

        public static Percentage ToRendarioType(this double percent) => new Percentage(percent);
    }
}
