// Stands in for OptionalSize2DFloat of the Rendario.Common.gen type library, which no part holds: declaration only, written from its callers in the parts.
namespace Rendario.Common.gen
{
    public interface OptionalSize2DFloat
    {
        bool HasValue { get; }

        Size2DFloat Value { get; }
    }
}
