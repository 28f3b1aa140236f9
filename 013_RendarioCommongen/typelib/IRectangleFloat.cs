// Stands in for IRectangleFloat of the Rendario.Common.gen type library, which no part holds: declaration only, written from its callers in the parts.
namespace Rendario.Common.gen
{
    public interface IRectangleFloat
    {
        float left { get; }

        float top { get; }

        float right { get; }

        float bottom { get; }
    }
}
