using System;

namespace Rendario.Types
{
  /// <summary>
  /// An angle; RawValue holds it in degrees.
  /// </summary>
  [Serializable]
  public class Angle
  {
    public Angle(double value, AngleUnit angleUnit)
    {
      RawValue = value * angleUnit.Factor;
    }

    /// <summary>
    /// The angle in degrees.
    /// </summary>
    public double RawValue { get; }

    public double GetValue(AngleUnit angleUnit)
    {
      return RawValue / angleUnit.Factor;
    }
  }
}
