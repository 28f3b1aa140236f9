/*
 * Hands out an entity accessor chosen by its requested type.
 */
namespace Core.Shared.DMPProxies.DMPv1.Interfaces
{
    public interface IDMPEntityFactory
    {
        T GetEntity<T>() where T : class;
    }
}
