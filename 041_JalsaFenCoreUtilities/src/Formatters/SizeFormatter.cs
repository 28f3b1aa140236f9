/*
 * Formats a non-negative byte count as a size with one decimal and a binary unit suffix. The
 * signed and 32-bit overloads check the sign and widen to ulong, so all of them share the ulong
 * version.
 */
using System;

namespace JalsaFen.Core.Utilities.Formatters
{
	public static class SizeFormatter
	{
		#region Private Constants

		private const int ZeroBytes = 0;
		private const long One = 1;
		private const int OneK = 1024;
		private const int Ten = 10;

		#endregion

		#region Private Static Properties

		private static string[] SizeSuffixes { get; } = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };

		#endregion

		#region Public Static Methods

		public static string Format(this int value)
		{
			if (value < 0)
				throw new ArgumentOutOfRangeException(nameof(value), value, "Value can't be negative");

			return Format((ulong) value);
		}

		public static string Format(this uint value)
		{
			return Format((ulong) value);
		}

		public static string Format(this long value)
		{
			if (value < 0)
				throw new ArgumentOutOfRangeException(nameof(value), value, "Value can't be negative");

			return Format((ulong)value);
		}

		public static string Format(this ulong value)
		{
			if (value == ZeroBytes)
				return "0 bytes";

			// mag is the whole number of powers of 1024, and the shift divides by 1024^mag, e.g.
			// 1536 gives mag 1 and "1.5 KB". A ulong never goes past the EB entry.
			var mag = (int)Math.Log(value, OneK);
			var adjustedSize = (decimal)value / (One << mag * Ten);

			return string.Format("{0:n1} {1}", adjustedSize, SizeSuffixes[mag]);
		}

		#endregion
	}
}
