/*
 * Checks whether an enum value equals one of its type's declared members; for example, with A = 1
 * and B = 2, the value 3 returns false.
 */
using System;
using System.Linq;

namespace JalsaFen.Core.Utilities.Extensions
{
    public static class EnumExtensions
    {
        public static bool IsPartOfEnum<T>(this T value) where T : Enum
            => Enum.GetValues(typeof(T)).Cast<T>().Any(enumValue => enumValue.Equals(value));
    }
}
