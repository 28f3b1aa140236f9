// Stand-in for the quantity builders of the outside Rendario.Common.Quantities library: a number followed by its unit makes the quantity.
namespace Rendario.Common.Quantities.Builder
{
    public static class QuantityBuilder
    {
        public static Length Meters(this double value)
        {
            return new Length(value);
        }

        public static Length Millimeters(this double value)
        {
            return new Length(value, LengthUnit.Millimeter);
        }

        public static Angle Degrees(this double value)
        {
            return new Angle(value, AngleUnit.Degree);
        }
    }
}
