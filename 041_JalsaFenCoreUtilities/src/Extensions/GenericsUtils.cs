/*
 * Guard helpers that return their argument unchanged when it is valid, so checks can be chained
 * inline, and throw otherwise. Unless a name is passed explicitly, the compiler fills the
 * parameter name in the exception with the caller's argument expression.
 */
using System;

namespace JalsaFen.Core.Utilities.Extensions
{
    public static class GenericsUtils
    {
        public static T ThrowWhenNull<T>(this T instance, [System.Runtime.CompilerServices.CallerArgumentExpression("instance")] string propertyName = "") where T : class
            => instance ?? throw new ArgumentNullException(propertyName);


        public static string ThrowWhenNullOrEmpty(this string value, [System.Runtime.CompilerServices.CallerArgumentExpression("value")] string propertyName = "")
            => string.IsNullOrEmpty(value)
                ? throw new ArgumentException(propertyName + " is null or empty", propertyName)
                : value;

        /// <summary>
        /// Both bounds are inclusive: with min 1 and max 10, the values 1 and 10 pass while 0 and
        /// 11 throw.
        /// </summary>
        public static T ThrowWhenOutOfRange<T>
            (
                this T value,
                T      minValue,
                T      maxValue,
                [System.Runtime.CompilerServices.CallerArgumentExpression("value")] string propertyName = ""
            )
            where T : struct, IComparable
        => value.CompareTo(minValue) < 0 || value.CompareTo(maxValue) > 0
                ? throw new ArgumentOutOfRangeException(propertyName, $"{value} is smaller than {minValue} or greater than {maxValue}")
                : value;

        /// <summary>
        /// The unknown value defaults to the enum's zero value, so a member such as None = 0 is
        /// rejected unless another unknown value is given.
        /// </summary>
        public static T ThrowWhenUnknown
            <T>
            (
                this T value,
                [System.Runtime.CompilerServices.CallerArgumentExpression("value")] string
                    propertyName = "",
                T unknownValue = default
            )
            where T : Enum
            => Equals(value, unknownValue)
                ? throw new ArgumentOutOfRangeException(propertyName, $"{value} is not allowed")
                : value;

        /// <summary>
        /// Rejects any value that is not exactly a declared member, such as an undeclared number
        /// cast to the enum.
        /// </summary>
        public static T ThrowWhenOutOfRange
        <T>
        (
            this T value,
            [System.Runtime.CompilerServices.CallerArgumentExpression("value")] string
                propertyName = ""
        )
        where T : Enum
        => value.IsPartOfEnum()
            ? value
            : throw new ArgumentOutOfRangeException(propertyName, $"{value} is not part of {typeof(T)}");

        /// <summary>
        /// The name is forwarded explicitly, so both inner checks report the caller's expression
        /// rather than the inner parameter name.
        /// </summary>
        public static T ThrowWhenUnknownOrOutOfRange
        <T>
        (
            this T value,
            [System.Runtime.CompilerServices.CallerArgumentExpression("value")] string
                propertyName = "",
            T unknownValue = default
        )
        where T : Enum
        => value.ThrowWhenUnknown(propertyName, unknownValue).ThrowWhenOutOfRange(propertyName);
    }
}
