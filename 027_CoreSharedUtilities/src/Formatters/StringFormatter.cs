/*
 * Builds a key=value query string separated by &, dropping each pair whose key or value is null or
 * empty, so (a,1),(b,"") gives a=1.
 */
namespace Core.Shared.Utilities.Formatters
{
    using Extensions;
    using System.Linq;

    public static class StringFormatter
    {
        public static string CreateQueryString(params (string key, string value)[] options) =>
            options
                .Where(x => !string.IsNullOrEmpty(x.key) && !string.IsNullOrEmpty(x.value))
                .Select(x => $"{x.key}={x.value}")
                .ToDelimitedString("&");
    }
}
