// Stand-in for Magnitude of the outside Rendario.Common.Quantities library: a dimensionless value, such as a detector gain.
using System;
using Rendario.Common.Quantities.DimensionDescriptors;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public sealed class Magnitude : Quantity<Magnitude>
    {
        private static readonly DimensionDescriptor Dimension = new DimensionDescriptor(string.Empty, typeof(Magnitude));

        public Magnitude() : base(0.0)
        {
        }

        public Magnitude(double value) : base(value)
        {
        }

        public override DimensionDescriptor Unit => Dimension;
    }
}
