/*
 * Composite formats for argument 0: N0 rounds and groups, so 1234.5 shows as 1,235 in en-US; F1 to
 * F4 fix the decimals.
 */
namespace Applications.SciencesAppsShared.InfrastructureWpf.Constants
{
    public static class StringFormats
    {
        public const string Integer = "{0:N0}";

        public const string FloatWith1DecimalPlace = "{0:F1}";
        public const string FloatWith2DecimalPlaces = "{0:F2}";
        public const string FloatWith3DecimalPlaces = "{0:F3}";
        public const string FloatWith4DecimalPlaces = "{0:F4}";
    }
}
