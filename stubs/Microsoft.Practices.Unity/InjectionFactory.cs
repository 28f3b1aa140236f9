// Stand-in for Microsoft.Practices.Unity.InjectionFactory (old Unity API): builds the registered
// type by calling a factory with the container.
using System;

namespace Microsoft.Practices.Unity
{
    public class InjectionFactory : InjectionMember
    {
        private readonly Func<IUnityContainer, object> factory;

        public InjectionFactory(Func<IUnityContainer, object> factoryFunc)
        {
            factory = factoryFunc;
        }

        internal override global::Unity.Injection.InjectionMember CreateInner(IUnityContainer container)
        {
#pragma warning disable CS0618 // the served Unity marks its factory member obsolete, and still honours it
            return new global::Unity.Injection.InjectionFactory(c => factory(container));
#pragma warning restore CS0618
        }
    }
}
