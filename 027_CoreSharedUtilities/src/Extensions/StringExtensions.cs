using System;
using System.Globalization;
using System.Text;


namespace Core.Shared.Utilities.Extensions
{
   /// <summary>
   /// String extensions.
   /// </summary>
   public static class StringExtensions
   {
      /// <summary>
      /// Formats the supplied <paramref name="value" /> with the <see cref="CultureInfo.InvariantCulture"/>.
      /// </summary>
      /// <param name="value">The value.</param>
      /// <param name="arguments">The format arguments.</param>
      /// <returns>Formatted with the <see cref="CultureInfo.InvariantCulture"/>.</returns>
      public static string FormatInvariant(this string value, params object[] arguments)
      {
         // A null format string throws ArgumentNullException. Braces in the value that are not
         // placeholders make string.Format throw FormatException.
         return string.Format(CultureInfo.InvariantCulture, value, arguments);
      }

      /// <summary>
      /// Compares ignore case.
      /// </summary>
      /// <param name="item">The item.</param>
      /// <param name="other">The other.</param>
      /// <returns>True when the same otherwise false.</returns>
      public static bool CompareIgnoreCase(this string item, string other)
      {
         // Ordinal, so no culture rules apply. Two nulls compare equal, and null versus any string
         // is false.
         return string.Compare(item, other, StringComparison.OrdinalIgnoreCase) == 0;
      }

      /// <summary>
      /// Compares ignore case.
      /// </summary>
      /// <param name="item">The item.</param>
      /// <param name="contains">The item to find.</param>
      /// <returns>True when the it contains the supplied one otherwise false.</returns>
      public static bool ContainsIgnoreCase(this string item, string contains)
      {
         // A null or empty item gives false without searching. With a non-empty item, a null
         // contains throws ArgumentNullException.
         return !string.IsNullOrEmpty(item) && item.IndexOf(contains, StringComparison.OrdinalIgnoreCase) >= 0;
      }

      /// <summary>
      /// Replaces all the occurrences of a specified Unicode character in
      ///     this instance, using the specified comparison rules, with another specified
      ///     Unicode character.
      /// </summary>
      /// <param name="str">The string.</param>
      /// <param name="oldValue">The unicode character to be replaced.</param>
      /// <param name="newValue">The unicode character to replace all occurrences of <paramref name="oldValue" />.</param>
      /// <param name="comparison">The type of string-comparison to use when searching.</param>
      /// <returns>
      ///     A System.String equivalent to this instance except all occurrences of <paramref name="oldValue" />
      ///     are replaced with <paramref name="newValue" />.
      /// </returns>
      public static string Replace(this string str, string oldValue, string newValue, StringComparison comparison)
      {
         // An empty oldValue would match at every index, so null and empty are rejected up front.
         GenericsUtils.ThrowWhenNullOrEmpty(oldValue, nameof(oldValue));

         // A null str throws NullReferenceException here.
         var index = str.IndexOf(oldValue, comparison);
         if(index == -1)
         {
            // The original instance is returned when there is nothing to replace.
            return str;
         }

         var result = new StringBuilder();
         int lastIndex = 0;

         // Matches do not overlap because each search resumes after the previous match. Example:
         // "aXbx" with "x", "-" and OrdinalIgnoreCase gives "a-b-".
         while(index != -1)
         {
            result.Append(str, lastIndex, index - lastIndex);
            // A null newValue appends nothing, so matches are removed.
            result.Append(newValue);
            lastIndex = index + oldValue.Length;
            index = str.IndexOf(oldValue, lastIndex, comparison);
         }

         // Copies the tail after the last match, which may be empty.
         result.Append(str, lastIndex, str.Length - lastIndex);

         return result.ToString();
      }

      /// <summary>
      /// Transforms first character to lowercase.
      /// </summary>
      /// <param name="str">The source string.</param>
      /// <returns>A camel cased string representation.</returns>
      public static string ToCamelCase(this string str)
      {
         // Strings of one character are returned unchanged, so "A" stays "A" while "Name" becomes
         // "name". Only the first character changes.
         if(!string.IsNullOrEmpty(str) && str.Length >= 2)
         {
            return char.ToLowerInvariant(str[0]).ToString() + str.Substring(1);
         }

         return str;
      }

      /// <summary>
      /// When the value is null the the 'not available' value is returned otherwise the value itself.
      /// </summary>
      /// <param name="value">The value to check</param>
      /// <returns>The return type is never null.</returns>
      public static string ToNotAvailable(this string value)
      {
         // Only null is replaced; an empty string is returned as is.
         return value ?? Constants.NotAvailable;
      }
   }
}
