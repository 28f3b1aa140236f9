/*
 * Renders a TimeSpan in the largest unit whose next larger unit is still below one, comparing
 * absolute values so negative spans pick the same unit.
 */
namespace Core.Shared.Utilities.Formatters
{
    using System;

    public static class TimeSpanFormatter
    {
        public static string Format(this TimeSpan timeSpan)
        {
            // Zero is handled first so it prints as 0 ms rather than 0.0000 ms.
            if (timeSpan.Ticks == 0)
            {
                return "0 ms";
            }

            if (Math.Abs(timeSpan.TotalSeconds) < 1)
            {
                return $"{timeSpan.TotalMilliseconds:N4} ms";
            }

            if (Math.Abs(timeSpan.TotalMinutes) < 1)
            {
                return $"{timeSpan.TotalSeconds:N2} seconds";
            }

            // Example: 90 seconds has TotalMinutes 1.5 and TotalHours 0.025, so it prints as 1.50
            // minutes.
            if (Math.Abs(timeSpan.TotalHours) < 1)
            {
                return $"{timeSpan.TotalMinutes:N2} minutes";
            }

            if (Math.Abs(timeSpan.TotalDays) < 1)
            {
                return $"{timeSpan.TotalHours:N2} hours";
            }

            return $"{timeSpan.TotalDays:N2} days";
        }
    }
}
