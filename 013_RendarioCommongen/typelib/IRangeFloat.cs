// Stands in for IRangeFloat of the Rendario.Common.gen type library, which no part holds: declaration only, written from its callers in the parts.
namespace Rendario.Common.gen
{
    public interface IRangeFloat
    {
        float begin { get; }

        float end { get; }
    }
}
