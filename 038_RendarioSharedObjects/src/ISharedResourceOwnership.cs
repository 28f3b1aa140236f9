/*
 * Adds and releases owners of a shared resource by string id.
 */
namespace Rendario.SharedObjects
{
    public interface ISharedResourceOwnership
    {
        void AddOwner(string id);
        void ReleaseOwner(string id);
    }
}
