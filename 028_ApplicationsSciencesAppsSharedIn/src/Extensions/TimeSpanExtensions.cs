/*
 * Builds a duration text from whole days, hours and minutes, and adds seconds only when those
 * three are all zero. Zero parts are left out.
 */
namespace Applications.SciencesAppsShared.Infrastructure.Common.Extensions;

public static class TimeSpanExtensions
{
    /// <summary>
    /// The duration in its largest whole units, such as "1 hour 40 minutes" or "5 minutes".
    /// </summary>
    public static string FormatToHumanReadableString(this TimeSpan timeSpan)
    {
        var parts = new List<string>();
        void add(int value, string unit)
        {
            if (value > 0)
            {
                parts.Add($"{value} {unit}{(value == 1 ? string.Empty : "s")}");
            }
        }

        // TotalDays is truncated, so 1 day 0 hours 5 minutes 30 seconds gives "1 day 5 minutes".
        add((int)timeSpan.TotalDays, "day");
        add(timeSpan.Hours, "hour");
        add(timeSpan.Minutes, "minute");
        if (parts.Count == 0)
        {
            add(timeSpan.Seconds, "second");
        }

        // When every part is zero, as for 0.4 seconds, no part was added and the fixed "0 seconds"
        // text is returned.
        return parts.Count == 0 ? "0 seconds" : string.Join(" ", parts);
    }
}
