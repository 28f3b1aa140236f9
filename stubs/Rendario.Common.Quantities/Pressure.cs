// Stand-in for Pressure of the outside Rendario.Common.Quantities library: a pressure, kept in Pa.
using System;
using Rendario.Common.Quantities.DimensionDescriptors;
using Rendario.Common.Types;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public sealed class Pressure : Quantity<Pressure>
    {
        private static readonly DimensionDescriptor Dimension = new DimensionDescriptor("Pa", typeof(Pressure));

        public Pressure() : base(0.0)
        {
        }

        public Pressure(double value) : base(value)
        {
        }

        public Pressure(double value, SIPrefix prefix) : base(value * prefix.Factor())
        {
        }

        public override DimensionDescriptor Unit => Dimension;
    }
}
