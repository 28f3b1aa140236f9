// Stand-in for VolumeFlowRate of the outside Rendario.Common.Quantities library: a volume per time, kept in m^3/s.
using System;
using Rendario.Common.Quantities.DimensionDescriptors;
using Rendario.Common.Types;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public sealed class VolumeFlowRate : Quantity<VolumeFlowRate>
    {
        private static readonly DimensionDescriptor Dimension = new DimensionDescriptor("m^3/s", typeof(VolumeFlowRate));

        public VolumeFlowRate() : base(0.0)
        {
        }

        public VolumeFlowRate(double value) : base(value)
        {
        }

        public VolumeFlowRate(double value, SIPrefix prefix) : base(value * prefix.Factor())
        {
        }

        public override DimensionDescriptor Unit => Dimension;
    }
}
