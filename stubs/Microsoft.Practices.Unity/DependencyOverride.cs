// Stand-in for Microsoft.Practices.Unity.DependencyOverride<T> (old Unity API): the value to use
// for every dependency of type T during one resolve.
namespace Microsoft.Practices.Unity
{
    public class DependencyOverride<T> : ResolverOverride
    {
        private readonly object value;

        public DependencyOverride(object dependencyValue)
        {
            value = dependencyValue;
        }

        internal override global::Unity.Resolution.ResolverOverride CreateInner()
        {
            return new global::Unity.Resolution.DependencyOverride(typeof(T), value);
        }
    }
}
