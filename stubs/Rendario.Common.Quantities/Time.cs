// Stand-in for Time of the outside Rendario.Common.Quantities library: a duration, kept in s.
using System;
using Rendario.Common.Quantities.DimensionDescriptors;
using Rendario.Common.Types;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public sealed class Time : Quantity<Time>
    {
        private static readonly DimensionDescriptor Dimension = new DimensionDescriptor("s", typeof(Time));

        public Time() : base(0.0)
        {
        }

        public Time(double value) : base(value)
        {
        }

        public Time(double value, SIPrefix prefix) : base(value * prefix.Factor())
        {
        }

        public override DimensionDescriptor Unit => Dimension;
    }
}
