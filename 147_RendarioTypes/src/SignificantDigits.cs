using System;

namespace Rendario.Types
{
  /// <summary>
  /// Rounds a value to a number of significant digits, e.g. 12345 to 3 digits gives 12300.
  /// </summary>
  internal static class SignificantDigits
  {
    public static double Round(double value, uint significantDigits)
    {
      if (value == 0.0 || double.IsNaN(value) || double.IsInfinity(value)) return value;

      double scale = Math.Pow(10, Math.Floor(Math.Log10(Math.Abs(value))) + 1 - significantDigits);
      return Math.Round(value / scale) * scale;
    }
  }
}
