// Stand-in for Microsoft.Practices.Unity.ContainerControlledLifetimeManager (old Unity API): one
// instance for the life of the container.
namespace Microsoft.Practices.Unity
{
    public class ContainerControlledLifetimeManager : LifetimeManager
    {
        internal override global::Unity.Lifetime.LifetimeManager CreateInner()
        {
            return new global::Unity.Lifetime.ContainerControlledLifetimeManager();
        }
    }
}
