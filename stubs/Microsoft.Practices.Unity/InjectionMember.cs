// Stand-in for Microsoft.Practices.Unity.InjectionMember (old Unity API): tells the container how
// to build a registered type.
namespace Microsoft.Practices.Unity
{
    public abstract class InjectionMember
    {
        internal abstract global::Unity.Injection.InjectionMember CreateInner(IUnityContainer container);
    }
}
