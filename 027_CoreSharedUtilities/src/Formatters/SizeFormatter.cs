/*
 * Formats a byte count in the largest binary unit that keeps the value at or above one, with one
 * decimal place. The signed overloads reject negatives, and every overload forwards to the ulong
 * version.
 */
namespace Core.Shared.Utilities.Formatters
{
    using System;

    public static class SizeFormatter
    {
        private const int ZeroBytes = 0;
        private const long One = 1;
        private const int OneK = 1024;
        private const int Ten = 10;

        public static string Format(this int value)
        {
            if (value < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(value), value, "Value can't be negative");
            }

            return Format((ulong)value);
        }

        public static string Format(this uint value) => Format((ulong)value);

        public static string Format(this long value)
        {
            if (value < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(value), value, "Value can't be negative");
            }

            return Format((ulong)value);
        }

        public static string Format(this ulong value)
        {
            if (value == ZeroBytes)
            {
                return "0 bytes";
            }

            // Example: 1536 gives a base-1024 log of about 1.06, so index 1, and 1536 / 2^10 = 1.5
            // prints as 1.5 KB; 500 stays at index 0 and prints as 500.0 bytes.
            int suffixIndex = (int)Math.Log(value, OneK);
            decimal readable = (decimal)value / (1L << (suffixIndex * Ten));

            return $"{readable:n1} {SizeSuffixes[suffixIndex]}";
        }

        private static string[] SizeSuffixes { get; } = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };
    }
}
