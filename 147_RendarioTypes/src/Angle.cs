using System;

namespace Rendario.Types
{
  /// <summary>
  /// An angle; RawValue holds it in degrees.
  /// </summary>
  [Serializable]
  public class Angle
  {
    /// <summary>
    /// The shared angle of no turn, which conversions of a zero angle hand out.
    /// </summary>
    public static readonly Angle Empty = new Angle(0.0, AngleUnit.Degrees);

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
