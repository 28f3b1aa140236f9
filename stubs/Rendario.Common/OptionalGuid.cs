// Stand-in for OptionalGuid of the outside Rendario common type library: the metadata interop (013) names it only as a property type, so it is declared with no members.
namespace Rendario.Common
{
    public interface OptionalGuid
    {
    }
}
