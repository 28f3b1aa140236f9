using System;
using Rendario.Types;

namespace Common.Utility
{
    /// <summary>
    /// Units of energy; the base is the electronvolt.
    /// </summary>
    [Serializable]
    public sealed class EnergyUnit : PhysicalUnit
    {
        public static readonly EnergyUnit ElectronVolts = new EnergyUnit("ElectronVolts", "eV", 1.0);

        private EnergyUnit(string name, string abbreviation, double factor) : base(name, abbreviation, factor)
        {
        }
    }
}
