/*
 * Renders a duration in the largest unit whose absolute total is at least one, from milliseconds
 * up to days, e.g. 90 seconds gives "1.50 minutes"; negative spans keep their sign.
 */
using System;

namespace JalsaFen.Core.Utilities.Formatters
{
	public static class TimeSpanFormatter
	{
		public static string Format(this TimeSpan timeSpan)
		{
			if (timeSpan.Ticks == 0)
				return "0 ms";

			if (Math.Abs(timeSpan.TotalSeconds) < 1)
				return $"{timeSpan.TotalMilliseconds:N4} ms";

			if (Math.Abs(timeSpan.TotalMinutes) < 1)
				return $"{timeSpan.TotalSeconds:N2} seconds";
				
			if (Math.Abs(timeSpan.TotalHours) < 1)
				return $"{timeSpan.TotalMinutes:N2} minutes";

			if (Math.Abs(timeSpan.TotalDays) < 1)
				return $"{timeSpan.TotalHours:N2} hours";

			return $"{timeSpan.TotalDays:N2} days";
		}
	}
}
