// Stand-in for TemperatureUnit of the outside Rendario.Common.Quantities library.
namespace Rendario.Common.Quantities
{
    public enum TemperatureUnit
    {
        K,
        C
    }
}
