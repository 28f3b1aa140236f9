// Stand-in for Voltage of the outside Rendario.Common.Quantities library: an electric potential, kept in V.
using System;
using Rendario.Common.Quantities.DimensionDescriptors;
using Rendario.Common.Types;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public sealed class Voltage : Quantity<Voltage>
    {
        private static readonly DimensionDescriptor Dimension = new DimensionDescriptor("V", typeof(Voltage));

        public Voltage() : base(0.0)
        {
        }

        public Voltage(double value) : base(value)
        {
        }

        public Voltage(double value, SIPrefix prefix) : base(value * prefix.Factor())
        {
        }

        public override DimensionDescriptor Unit => Dimension;
    }
}
