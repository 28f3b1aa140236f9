/*
 * Holds a distance as a metre value and converts it to and from other units by each unit's factor,
 * e.g. 1.5 in millimetres becomes 0.0015. Equality, the hash code and the tolerance comparisons
 * all work on that metre value, and the arithmetic operators build new metre-based lengths. A
 * Length therefore never keeps the unit it was made with.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Rendario.Types
{
  /// <summary>
  /// A distance; RawValue holds it in metres.
  /// </summary>
  [Serializable]
  [TypeConverter(typeof(LengthConverter))]
  public class Length : IEquatableWithError
  {
    public static readonly Length Zero = new Length(0.0, LinearUnit.Meters);

    /// <summary>
    /// The shared length of no extent, which conversions of a zero length hand out.
    /// </summary>
    public static readonly Length Empty = new Length(0.0, LinearUnit.Meters);

    public Length(double value, LinearUnit linearUnit)
    {
      RawValue = value * linearUnit.Factor;
    }

    /// <summary>
    /// The length in metres.
    /// </summary>
    public double RawValue { get; }

    public double GetValue(LinearUnit linearUnit)
    {
      return RawValue / linearUnit.Factor;
    }

    /// <summary>
    /// The value in the given unit with its abbreviation, e.g. "1.5 mm"; a null unit writes metres.
    /// </summary>
    public string ToString(string format, LinearUnit linearUnit)
    {
      LinearUnit unit = linearUnit ?? LinearUnit.Meters;
      return GetValue(unit).ToString(format, CultureInfo.CurrentCulture) + " " + unit.Abbreviation;
    }

    public override string ToString()
    {
      return ToString(null, null);
    }

    public bool EqualTo(Object other, double percentError)
    {
      Length length = other as Length;
      // The tolerance is a percentage of other, so the test is not symmetric. For example, 0.995 m
      // against 1 m at 1 % passes, since 0.005 ≤ 0.01, and against a zero other only an exact zero
      // passes.
      return length != null && Math.Abs(RawValue - length.RawValue) <= Math.Abs(length.RawValue) * percentError / 100.0;
    }

    public bool EqualToRoundedSiginificantDigits(Object other, uint significantDigits)
    {
      Length length = other as Length;
      // Both sides are rounded the same way before the comparison, e.g. 0.0012345 and 0.0012349 at
      // 3 digits both give 0.00123.
      return length != null && SignificantDigits.Round(RawValue, significantDigits) == SignificantDigits.Round(length.RawValue, significantDigits);
    }

    public override bool Equals(object obj)
    {
      Length length = obj as Length;
      return length != null && RawValue.Equals(length.RawValue);
    }

    public override int GetHashCode()
    {
      return RawValue.GetHashCode();
    }

    public static Length operator +(Length lhs, Length rhs)
    {
      return new Length(lhs.RawValue + rhs.RawValue, LinearUnit.Meters);
    }

    public static Length operator -(Length lhs, Length rhs)
    {
      return new Length(lhs.RawValue - rhs.RawValue, LinearUnit.Meters);
    }

    /// <summary>
    /// A null Length throws a NullReferenceException here, as it does in the + and - operators.
    /// </summary>
    public static explicit operator double(Length value)
    {
      return value.RawValue;
    }

    public static explicit operator Rendario.Common.Quantities.Length(Length value)
    {
      return value == null ? null : new Rendario.Common.Quantities.Length(value.RawValue);
    }

    public static explicit operator Length(Rendario.Common.Quantities.Length value)
    {
      return value == null ? null : new Length(value.Value, LinearUnit.Meters);
    }
  }
}
