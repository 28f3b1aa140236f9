// Stand-in for Length of the outside Rendario.Common.Quantities library: a distance, kept in metres.
using System;
using Rendario.Common.Quantities.DimensionDescriptors;
using Rendario.Common.Types;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public sealed class Length : Quantity<Length>
    {
        private static readonly DimensionDescriptor Dimension = new DimensionDescriptor("m", typeof(Length));

        public Length() : base(0.0)
        {
        }

        public Length(double meters) : base(meters)
        {
        }

        public Length(double value, SIPrefix prefix) : base(value * prefix.Factor())
        {
        }

        public Length(double value, LengthUnit unit) : base(value * MetersPer(unit))
        {
        }

        public override DimensionDescriptor Unit => Dimension;

        public double GetValue(LengthUnit unit)
        {
            return Value / MetersPer(unit);
        }

        private static double MetersPer(LengthUnit unit)
        {
            switch (unit)
            {
                case LengthUnit.Millimeter: return 1e-3;
                case LengthUnit.Micrometer: return 1e-6;
                case LengthUnit.Nanometer: return 1e-9;
                case LengthUnit.Angstrom: return 1e-10;
                default: return 1.0;
            }
        }
    }
}
