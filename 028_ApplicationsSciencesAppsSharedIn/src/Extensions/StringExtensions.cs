/*
 * String helpers for splitting camel-case words and parsing enum names without case sensitivity.
 */
using System.Text.RegularExpressions;

namespace Applications.SciencesAppsShared.Infrastructure.Common.Extensions;

public static class StringExtensions
{
    public static string SplitCamelCase(this string source)
    {
        // The regex inserts a space before each word boundary except at the start, so
        // "HTTPServerError" becomes "HTTP Server Error".
        return Regex.Replace(source, "(?<!^)([A-Z][a-z]|(?<=[a-z])[A-Z])", " $1");
    }

    /// <summary>
    /// Returns null instead of throwing when parsing fails.
    /// </summary>
    public static T? ToEnum<T>(this string enumStringValue) where T : struct
        => Enum.TryParse(enumStringValue, true, out T value)
        ? value
        : null;
}
