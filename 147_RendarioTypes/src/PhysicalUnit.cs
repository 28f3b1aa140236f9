using System;

namespace Rendario.Types
{
  /// <summary>
  /// A named unit: its name, its abbreviation and how many base units one of it holds.
  /// </summary>
  [Serializable]
  public abstract class PhysicalUnit
  {
    protected PhysicalUnit(string name, string abbreviation, double factor)
    {
      Name = name;
      Abbreviation = abbreviation;
      Factor = factor;
    }

    public string Name { get; }

    public string Abbreviation { get; }

    /// <summary>
    /// Base units in one of this unit, e.g. 1e-3 for millimetres when the base is metres.
    /// </summary>
    public double Factor { get; }

    public override string ToString()
    {
      return Abbreviation;
    }
  }
}
