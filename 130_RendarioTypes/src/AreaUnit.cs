using System;
using Rendario.Types;

namespace Common.Utility
{
    /// <summary>
    /// Units of area; the base is the square metre.
    /// </summary>
    [Serializable]
    public sealed class AreaUnit : PhysicalUnit
    {
        public static readonly AreaUnit SquareMeters = new AreaUnit("SquareMeters", "m²", 1.0);

        private AreaUnit(string name, string abbreviation, double factor) : base(name, abbreviation, factor)
        {
        }
    }
}
