// Stand-in for Microsoft.Practices.Unity.IUnityContainer (old Unity API): the container that the
// parts register their types and instances in and resolve them from.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Unity
{
    public interface IUnityContainer : IDisposable
    {
        IEnumerable<ContainerRegistration> Registrations { get; }

        IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers);

        IUnityContainer RegisterInstance(Type t, string name, object instance, LifetimeManager lifetime);

        object Resolve(Type t, string name, params ResolverOverride[] resolverOverrides);

        IEnumerable<object> ResolveAll(Type t, params ResolverOverride[] resolverOverrides);

        IUnityContainer AddExtension(UnityContainerExtension extension);
    }
}
