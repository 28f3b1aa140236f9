// Stand-in for CompositionType of the outside Rendario.Common.Metadata library: how the channels of an image combine.
namespace Rendario.Common.Metadata
{
    public enum CompositionType
    {
        Monochromatic,
        NonSpecific
    }
}
