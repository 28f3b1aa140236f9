// Stands in for OptionalDate of the Rendario.Common.gen type library, which no part holds: declaration only, written from its callers in the parts.
namespace Rendario.Common.gen
{
    public interface OptionalDate
    {
        bool HasValue { get; }

        System.DateTime Value { get; }
    }
}
