using System;

namespace Rendario.Types
{
  /// <summary>
  /// A value that can be compared with another within a tolerance.
  /// </summary>
  public interface IEquatableWithError
  {
    /// <summary>
    /// True when other differs from this value by at most percentError percent of other.
    /// </summary>
    bool EqualTo(Object other, double percentError);

    /// <summary>
    /// True when both values are equal once rounded to the given number of significant digits.
    /// </summary>
    bool EqualToRoundedSiginificantDigits(Object other, uint significantDigits);
  }
}
