/*
 * Holds a percentage as its percent figure and reads it from, and writes it to, text with a
 * trailing percent sign. Equality, hashing and the tolerance comparisons all use that figure. Sums
 * and differences are taken figure by figure, so 12 % plus 3 % is 15 %.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Rendario.Common.Quantities;

namespace Rendario.Types
{
  /// <summary>
  /// A percentage; RawValue holds it in percent (50 for one half).
  /// </summary>
  [Serializable]
  [TypeConverter(typeof(PercentageConverter))]
  public class Percentage : IEquatableWithError
  {
    public static readonly Percentage Zero = new Percentage(0.0);

    public Percentage(double percent)
    {
      RawValue = percent;
    }

    /// <summary>
    /// Reads text such as "12.5 %" or "12.5".
    /// </summary>
    public Percentage(String text)
    {
      // The trailing sign and spaces are stripped in turn, so "12.5 %" becomes "12.5" and parses
      // to 12.5 in the current culture. Null text throws.
      RawValue = double.Parse(text.Trim().TrimEnd('%').Trim(), CultureInfo.CurrentCulture);
    }

    public double RawValue { get; }

    public string ToString(string format)
    {
      return RawValue.ToString(format, CultureInfo.CurrentCulture) + " %";
    }

    public override string ToString()
    {
      return ToString(null);
    }

    public bool EqualTo(Object other, double percentError)
    {
      Percentage percentage = other as Percentage;
      // As with Length, the tolerance is a percentage of other, so 49.8 against 50 at 1 % passes
      // with 0.2 ≤ 0.5.
      return percentage != null && Math.Abs(RawValue - percentage.RawValue) <= Math.Abs(percentage.RawValue) * percentError / 100.0;
    }

    public bool EqualToRoundedSiginificantDigits(Object other, uint significantDigits)
    {
      Percentage percentage = other as Percentage;
      return percentage != null && SignificantDigits.Round(RawValue, significantDigits) == SignificantDigits.Round(percentage.RawValue, significantDigits);
    }

    public override bool Equals(object obj)
    {
      Percentage percentage = obj as Percentage;
      return percentage != null && RawValue.Equals(percentage.RawValue);
    }

    public override int GetHashCode()
    {
      return RawValue.GetHashCode();
    }

    public static Percentage operator +(Percentage lhs, Percentage rhs)
    {
      return new Percentage(lhs.RawValue + rhs.RawValue);
    }

    public static Percentage operator -(Percentage lhs, Percentage rhs)
    {
      return new Percentage(lhs.RawValue - rhs.RawValue);
    }

    /// <summary>
    /// Null maps to null; otherwise the figure is passed on unchanged.
    /// </summary>
    public static explicit operator Percent(Percentage value)
    {
      return value == null ? null : new Percent(value.RawValue, PercentType.Percent);
    }
  }
}
