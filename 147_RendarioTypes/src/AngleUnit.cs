using System;

namespace Rendario.Types
{
  /// <summary>
  /// Units of angle; the base is the degree.
  /// </summary>
  [Serializable]
  public sealed class AngleUnit : PhysicalUnit
  {
    public static readonly AngleUnit Degrees = new AngleUnit("Degrees", "°", 1.0);
    public static readonly AngleUnit Radians = new AngleUnit("Radians", "rad", 180.0 / Math.PI);

    private AngleUnit(string name, string abbreviation, double factor) : base(name, abbreviation, factor)
    {
    }
  }
}
