/*
 * String helpers for invariant formatting, character removal, case-insensitive checks, fixed-width
 * padding and replacement with a chosen comparison.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace JalsaFen.Core.Utilities.Extensions
{
    public static class StringExtensions
    {
        public static string FormatInvariant
            (this string value, params object[] arguments) => string.Format(CultureInfo.InvariantCulture, value, arguments);

        /// <summary>
        /// Null or empty input gives an empty string. Otherwise each listed character is removed in
        /// turn; with the defaults, for example, 'a b=c' becomes 'abc'.
        /// </summary>
        public static string RemoveInvalidCharacters
                (
                    this string input,
                    IEnumerable<char> invalidCharacters = null
                )
            => string.IsNullOrEmpty(input)
                ? string.Empty
                : (invalidCharacters ?? GetInvalidCharacters())
                .Aggregate(input, (current, invalidCharacter) =>
                    current.Replace(invalidCharacter.ToString(CultureInfo.InvariantCulture), string.Empty));

        private static IEnumerable<char> GetInvalidCharacters()
        {
            // The platform's invalid file-name characters, plus space and the equals sign, make up
            // the default set.
            var invalidCharacters = Path.GetInvalidFileNameChars().ToList();
            invalidCharacters.Add(' ');
            invalidCharacters.Add('=');

            return invalidCharacters;
        }

        public static string RemoveSpaces
            (this string item)
            => item.Replace(" ", string.Empty);

        public static bool ContainsIgnoreCase(this string item, string contains)
            => !string.IsNullOrEmpty(item) &&
               item.IndexOf(contains, StringComparison.OrdinalIgnoreCase) >= 0;


        public static bool CompareIgnoreCase(this string item, string other)
            => string.Compare(item, other, StringComparison.OrdinalIgnoreCase) == 0;

        /// <summary>
        /// Pads with spaces or truncates; with length 5, for example, 'abc' becomes 'abc  ' and
        /// 'abcdef' becomes 'abcde'.
        /// </summary>
        public static string ToFixedLength(this string item, int length)
            => item.Length <= length
                ? item.PadRight(length)
                : item.Substring(0, length);

        public static string Replace(this string str, string oldValue, string newValue, StringComparison comparison)
        {
            // An empty oldValue would match at every position without advancing, so it is rejected
            // before the loop.
            oldValue.ThrowWhenNullOrEmpty(nameof(oldValue));
            var position = str.IndexOf(oldValue, comparison);
            if (position == -1)
            {
                return str;
            }

            var sb = new StringBuilder();
            var lastPosition = 0;
            // Copies the text between matches, then the replacement, and resumes after the match,
            // so matches never overlap. For example, 'aXbx' with 'x', '-' and OrdinalIgnoreCase
            // gives 'a-b-'.
            while (position != -1)
            {
                sb.Append(str, lastPosition, position - lastPosition);
                sb.Append(newValue);
                lastPosition = position + oldValue.Length;
                position = str.IndexOf(oldValue, lastPosition, comparison);
            }
            sb.Append(str, lastPosition, str.Length - lastPosition);
            return sb.ToString();
        }
    }
}
