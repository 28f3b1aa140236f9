// Stand-in for Percent of the outside Rendario.Common.Quantities library: a ratio, kept as a fraction (0.5 for 50 %).
using System;
using System.Globalization;
using Rendario.Common.Quantities.DimensionDescriptors;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public sealed class Percent : Quantity<Percent>
    {
        private static readonly DimensionDescriptor Dimension = new DimensionDescriptor("%", typeof(Percent));

        public Percent() : base(0.0)
        {
        }

        public Percent(double fraction) : base(fraction)
        {
        }

        public Percent(double value, PercentType type) : base(type == PercentType.Percent ? value / 100.0 : value)
        {
        }

        public override DimensionDescriptor Unit => Dimension;

        public double GetValue(PercentType type)
        {
            return type == PercentType.Percent ? Value * 100.0 : Value;
        }

        /// <summary>
        /// Written as a percentage, e.g. "50 %".
        /// </summary>
        public override string ToString(string format, IFormatProvider formatProvider)
        {
            return GetValue(PercentType.Percent).ToString(format, formatProvider ?? CultureInfo.CurrentCulture) + " %";
        }
    }
}
