// Stand-in for SurfaceCurrentDensity of the outside Rendario.Common.Quantities library: an electric current per area, kept in A/m^2.
using System;
using Rendario.Common.Quantities.DimensionDescriptors;
using Rendario.Common.Types;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public sealed class SurfaceCurrentDensity : Quantity<SurfaceCurrentDensity>
    {
        private static readonly DimensionDescriptor Dimension = new DimensionDescriptor("A/m^2", typeof(SurfaceCurrentDensity));

        public SurfaceCurrentDensity() : base(0.0)
        {
        }

        public SurfaceCurrentDensity(double value) : base(value)
        {
        }

        public SurfaceCurrentDensity(double value, SIPrefix prefix) : base(value * prefix.Factor())
        {
        }

        public override DimensionDescriptor Unit => Dimension;
    }
}
