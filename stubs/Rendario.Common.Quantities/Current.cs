// Stand-in for Current of the outside Rendario.Common.Quantities library: an electric current, kept in A.
using System;
using Rendario.Common.Quantities.DimensionDescriptors;
using Rendario.Common.Types;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public sealed class Current : Quantity<Current>
    {
        private static readonly DimensionDescriptor Dimension = new DimensionDescriptor("A", typeof(Current));

        public Current() : base(0.0)
        {
        }

        public Current(double value) : base(value)
        {
        }

        public Current(double value, SIPrefix prefix) : base(value * prefix.Factor())
        {
        }

        public override DimensionDescriptor Unit => Dimension;
    }
}
