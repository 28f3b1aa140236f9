/*
 * Reflection helpers that read attributes placed on enum members. Each method looks up the
 * member's field by the value's name and reads that field's attributes without inheritance.
 * ToDescriptionString and DescriptionStringToEnum form a pair: the second scans every value of the
 * enum and compares each value's description text with the input. StemDisplayNameAttribute carries
 * a display string, which GetStemDisplayName reads back, giving null when the attribute is absent.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Rendario.Applications.Common.Types
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Extension to easily test usage of attributes on enums
        /// </summary>
        /// <typeparam name="T">Attribute Type</typeparam>
        /// <param name="enumValue">Enum instance</param>
        static public bool HasAttribute<T>(this Enum enumValue) where T : Attribute
        {
            return (enumValue.GetType().GetField(enumValue.ToString()).GetCustomAttributes(typeof(T), false) as T[]).Length > 0;
        }

        static public T GetAttribute<T>(this Enum enumValue) where T : Attribute
        {
            var results = enumValue.GetType().GetField(enumValue.ToString()).GetCustomAttributes(typeof(T), false) as T[];
            // Only the first matching attribute is returned. No match gives null rather than an
            // exception.
            return results.Length > 0 ? results[0] : null;
        }

        static public string ToDescriptionString(this Enum enumValue)
        {
            var results = enumValue.GetType().GetField(enumValue.ToString())?.GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];
            // Falls back to the member name, so a value without a DescriptionAttribute still
            // round-trips through DescriptionStringToEnum by its name. Combined flags or
            // undefined values have no field and give their name as well.
            return (results?.Length > 0) ? results[0].Description : enumValue.ToString();
        }

        /// <summary>
        /// Matching is exact and case-sensitive. The first value from Enum.GetValues whose
        /// description matches wins, so two members sharing a description resolve to the one that
        /// comes first in that order.
        /// </summary>
        static public T DescriptionStringToEnum<T>(this string str)
        {
            // The empty check runs before the enum check, so an empty string with a non-enum type
            // reports the empty-string error.
            if (string.IsNullOrEmpty(str)) { throw new InvalidOperationException(string.Format("Cannot convert empty string to {0}", typeof(T))); }

            if (typeof(T).IsEnum == false) { throw new InvalidOperationException(string.Format("Type {0} is not an enum", typeof(T))); }

            foreach (var value in Enum.GetValues(typeof(T)))
            {
                var currDescString = (value as Enum).ToDescriptionString();
                if (currDescString.Equals(str))
                {
                    return ((T)value);
                }
            }
            throw new InvalidOperationException(string.Format("Cannot convert string {0} to enum type {1}", str, typeof(T)));
        }

        // STEM Display Name
        public class StemDisplayNameAttribute : Attribute
        {
            public string StemDisplayName { get; protected set; }

            public StemDisplayNameAttribute(string value)
            {
                StemDisplayName = value;
            }
        }

        public static string GetStemDisplayName(this Enum value)
        {
          var stemNameAttributes = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(StemDisplayNameAttribute), false) as StemDisplayNameAttribute[];
          return ((stemNameAttributes.Length == 0) ? null : stemNameAttributes[0].StemDisplayName);
        }
    }
}
