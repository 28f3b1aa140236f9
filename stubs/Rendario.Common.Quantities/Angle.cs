// Stand-in for Angle of the outside Rendario.Common.Quantities library: an angle, kept in radians.
using System;
using System.Globalization;
using Rendario.Common.Quantities.DimensionDescriptors;
using Rendario.Common.Types;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public sealed class Angle : Quantity<Angle>
    {
        private static readonly DimensionDescriptor Dimension = new DimensionDescriptor("rad", typeof(Angle));

        public Angle() : base(0.0)
        {
        }

        public Angle(double radians) : base(radians)
        {
        }

        public Angle(double value, SIPrefix prefix) : base(value * prefix.Factor())
        {
        }

        public Angle(double value, AngleUnit unit) : base(unit == AngleUnit.Degree ? value * Math.PI / 180.0 : value)
        {
        }

        public override DimensionDescriptor Unit => Dimension;

        public double GetValue(AngleUnit unit)
        {
            return unit == AngleUnit.Degree ? Value * 180.0 / Math.PI : Value;
        }

        /// <summary>
        /// Angles are written in degrees, e.g. "45 °".
        /// </summary>
        public override string ToString(string format, IFormatProvider formatProvider)
        {
            return GetValue(AngleUnit.Degree).ToString(format, formatProvider ?? CultureInfo.CurrentCulture) + " °";
        }
    }
}
