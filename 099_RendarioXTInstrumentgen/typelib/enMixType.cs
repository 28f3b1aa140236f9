// Stands in for enMixType of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.

namespace Rendario.XT.Instrument.gen
{
    public enum enMixType
    {
        enMixType_Average,
        enMixType_Add,
        enMixType_Replace
    }
}
