// Stand-in for Microsoft.Practices.Unity.LifetimeManager (old Unity API): says how long the
// container keeps what it builds; each kind hands on to the Unity 5.11 manager of that kind.
namespace Microsoft.Practices.Unity
{
    public abstract class LifetimeManager
    {
        internal abstract global::Unity.Lifetime.LifetimeManager CreateInner();
    }
}
