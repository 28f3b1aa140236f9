// Stand-in for AngleUnit of the outside Rendario.Common.Quantities library. Callers spell each unit in several ways; the spellings of one unit share one value.
namespace Rendario.Common.Quantities
{
    public enum AngleUnit
    {
        Radian,
        Radians = Radian,
        Trigonometric = Radian,
        Degree,
        Degrees = Degree,
        degree = Degree
    }
}
