// Stand-in for LengthUnit of the outside Rendario.Common.Quantities library: named length units.
namespace Rendario.Common.Quantities
{
    public enum LengthUnit
    {
        Meter,
        Millimeter,
        Micrometer,
        Nanometer,
        Angstrom
    }
}
