// Stand-in for Velocity of the outside Rendario.Common.Quantities library: a speed, kept in m/s.
using System;
using Rendario.Common.Quantities.DimensionDescriptors;
using Rendario.Common.Types;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public sealed class Velocity : Quantity<Velocity>
    {
        private static readonly DimensionDescriptor Dimension = new DimensionDescriptor("m/s", typeof(Velocity));

        public Velocity() : base(0.0)
        {
        }

        public Velocity(double value) : base(value)
        {
        }

        public Velocity(double value, SIPrefix prefix) : base(value * prefix.Factor())
        {
        }

        public override DimensionDescriptor Unit => Dimension;
    }
}
