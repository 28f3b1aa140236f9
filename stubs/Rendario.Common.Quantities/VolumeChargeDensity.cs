// Stand-in for VolumeChargeDensity of the outside Rendario.Common.Quantities library: an electric charge per volume, kept in C/m^3.
using System;
using Rendario.Common.Quantities.DimensionDescriptors;
using Rendario.Common.Types;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public sealed class VolumeChargeDensity : Quantity<VolumeChargeDensity>
    {
        private static readonly DimensionDescriptor Dimension = new DimensionDescriptor("C/m^3", typeof(VolumeChargeDensity));

        public VolumeChargeDensity() : base(0.0)
        {
        }

        public VolumeChargeDensity(double value) : base(value)
        {
        }

        public VolumeChargeDensity(double value, SIPrefix prefix) : base(value * prefix.Factor())
        {
        }

        public override DimensionDescriptor Unit => Dimension;

        /// <summary>The volume per charge, in m^3/C.</summary>
        public double Invert()
        {
            return 1 / Value;
        }
    }
}
