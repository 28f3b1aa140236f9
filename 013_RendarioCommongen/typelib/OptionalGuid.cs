// Stands in for OptionalGuid of the Rendario.Common.gen type library, which no part holds: declaration only, written from its callers in the parts.
namespace Rendario.Common.gen
{
    public interface OptionalGuid
    {
        bool HasValue { get; }

        System.Guid Value { get; }
    }
}
