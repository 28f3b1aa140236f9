/*
 * Reflection helpers for enum values: reading a DescriptionAttribute as display text and testing
 * whether a value belongs to a given enum type.
 */
using System;
using System.ComponentModel;

namespace Core.Shared.Utilities.Extensions
{
    public static class EnumExtensions
    {
        public static string GetDescription(this Enum value)
        {
            // The field is looked up by the value's name. A combined flags value such as "A, B" or
            // an undefined number has no such field, so the result is null and the name is
            // returned instead.
            var attributes =
                (DescriptionAttribute[]) value.GetType().GetField(value.ToString())
                    ?.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes == null || attributes.Length == 0)
            {
                return value.ToString();
            }

            return attributes[0].Description;
        }

        public static bool IsPartOfEnum(this Enum value, Type enumType)
        {
            foreach (var item in Enum.GetValues(enumType))
            {
                // Boxed enum equality requires the same enum type and the same underlying value,
                // so a value from another enum type with the same number yields false.
                if (item.Equals(value))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
