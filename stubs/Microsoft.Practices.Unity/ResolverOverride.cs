// Stand-in for Microsoft.Practices.Unity.ResolverOverride (old Unity API): a value given for one
// resolve in place of what the container would build.
namespace Microsoft.Practices.Unity
{
    public abstract class ResolverOverride
    {
        internal abstract global::Unity.Resolution.ResolverOverride CreateInner();
    }
}
