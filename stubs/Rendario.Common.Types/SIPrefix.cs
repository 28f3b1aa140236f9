// Stand-in for SIPrefix of the outside Rendario.Common.Types library: the decimal prefix of a unit, valued by its power of ten.
// Callers spell the prefixes in both cases; the spellings of one power share one value.
namespace Rendario.Common.Types
{
    public enum SIPrefix
    {
        pico = -12,
        Pico = pico,
        nano = -9,
        Nano = nano,
        micro = -6,
        Micro = micro,
        milli = -3,
        Milli = milli,
        none = 0,
        None = none,
        kilo = 3,
        Kilo = kilo,
        mega = 6,
        Mega = mega,
        giga = 9,
        Giga = giga
    }
}
