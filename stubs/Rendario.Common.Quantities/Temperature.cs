// Stand-in for Temperature of the outside Rendario.Common.Quantities library: a temperature, kept in kelvin.
using System;
using Rendario.Common.Quantities.DimensionDescriptors;
using Rendario.Common.Types;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public sealed class Temperature : Quantity<Temperature>
    {
        private const double ZeroCelsius = 273.15;

        private static readonly DimensionDescriptor Dimension = new DimensionDescriptor("K", typeof(Temperature));

        public Temperature() : base(0.0)
        {
        }

        public Temperature(double kelvin) : base(kelvin)
        {
        }

        public Temperature(double value, SIPrefix prefix) : base(value * prefix.Factor())
        {
        }

        public Temperature(double value, TemperatureUnit unit) : base(unit == TemperatureUnit.C ? value + ZeroCelsius : value)
        {
        }

        public override DimensionDescriptor Unit => Dimension;

        public double GetValue(TemperatureUnit unit)
        {
            return unit == TemperatureUnit.C ? Value - ZeroCelsius : Value;
        }
    }
}
