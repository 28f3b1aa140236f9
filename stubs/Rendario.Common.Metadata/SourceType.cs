// Stand-in for SourceType of the outside Rendario.Common.Metadata library: the kind of source of a beam.
namespace Rendario.Common.Metadata
{
    public enum SourceType
    {
        Thermionic,
        FieldEmission,
        Monochromator,
        LiquidMetal,
        Plasma
    }
}
