using System;
using Rendario.Types;

namespace Common.Utility
{
    /// <summary>
    /// Units of current; the base is the ampere.
    /// </summary>
    [Serializable]
    public sealed class AmpereUnit : PhysicalUnit
    {
        public static readonly AmpereUnit Amperes = new AmpereUnit("Amperes", "A", 1.0);

        private AmpereUnit(string name, string abbreviation, double factor) : base(name, abbreviation, factor)
        {
        }
    }
}
