// Stand-in for PercentType of the outside Rendario.Common.Quantities library: whether a number is a fraction (0.5) or a percentage (50).
// Callers use several names for each of the two scales; the names of one scale share one value.
namespace Rendario.Common.Quantities
{
    public enum PercentType
    {
        Fraction,
        Fractional = Fraction,
        Decimal = Fraction,
        Ratio = Fraction,
        Relative = Fraction,
        Normal = Fraction,
        Default = Fraction,
        Percent,
        Percentage = Percent,
        PERCENT = Percent,
        Whole = Percent,
        Absolute = Percent
    }
}
