/*
 * Defines four length units with their metre factors, e.g. 1e-6 for micrometres, and keeps them in
 * one array for parsing.
 */
using System;

namespace Rendario.Types
{
  /// <summary>
  /// Units of length; the base is the metre.
  /// </summary>
  [Serializable]
  public sealed class LinearUnit : PhysicalUnit
  {
    public static readonly LinearUnit Meters = new LinearUnit("Meters", "m", 1.0);
    public static readonly LinearUnit Millimeters = new LinearUnit("Millimeters", "mm", 1e-3);
    public static readonly LinearUnit Micrometers = new LinearUnit("Micrometers", "µm", 1e-6);
    public static readonly LinearUnit Nanometers = new LinearUnit("Nanometers", "nm", 1e-9);

    private LinearUnit(string name, string abbreviation, double factor) : base(name, abbreviation, factor)
    {
    }

    /// <summary>
    /// This must stay below the unit fields, because static fields initialize in text order and
    /// would otherwise be copied while still null.
    /// </summary>
    internal static readonly LinearUnit[] All = { Meters, Millimeters, Micrometers, Nanometers };
  }
}
