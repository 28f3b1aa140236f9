// Stand-in for Area of the outside Rendario.Common.Quantities library: an area, kept in m².
using System;
using Rendario.Common.Quantities.DimensionDescriptors;
using Rendario.Common.Types;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public sealed class Area : Quantity<Area>
    {
        private static readonly DimensionDescriptor Dimension = new DimensionDescriptor("m²", typeof(Area));

        public Area() : base(0.0)
        {
        }

        public Area(double value) : base(value)
        {
        }

        public Area(double value, SIPrefix prefix) : base(value * prefix.Factor())
        {
        }

        public override DimensionDescriptor Unit => Dimension;
    }
}
