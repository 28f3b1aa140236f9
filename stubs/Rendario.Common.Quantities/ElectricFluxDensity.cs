// Stand-in for ElectricFluxDensity of the outside Rendario.Common.Quantities library: an electric charge per area (a dose), kept in C/m^2.
using System;
using Rendario.Common.Quantities.DimensionDescriptors;
using Rendario.Common.Types;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public sealed class ElectricFluxDensity : Quantity<ElectricFluxDensity>
    {
        private static readonly DimensionDescriptor Dimension = new DimensionDescriptor("C/m^2", typeof(ElectricFluxDensity));

        public ElectricFluxDensity() : base(0.0)
        {
        }

        public ElectricFluxDensity(double value) : base(value)
        {
        }

        public ElectricFluxDensity(double value, SIPrefix prefix) : base(value * prefix.Factor())
        {
        }

        public override DimensionDescriptor Unit => Dimension;
    }
}
