// Stand-in for Microsoft.Practices.Unity.UnityContainer (old Unity API): hands each registration
// and resolve on to a served Unity 5.11 container, which also registers this container itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Practices.Unity
{
    /// <summary>
    /// Hands each call on to a Unity 5.11 container, turning old-API lifetimes, injection members
    /// and overrides into that container's own kinds.
    /// </summary>
    public class UnityContainer : IUnityContainer
    {
        private readonly global::Unity.IUnityContainer inner = new global::Unity.UnityContainer();
        private readonly ContextExtension contextExtension = new ContextExtension();

        public UnityContainer()
        {
            ((global::Unity.UnityContainer)inner).AddExtension(contextExtension);
            inner.RegisterInstance(typeof(IUnityContainer), null, this, new global::Unity.Lifetime.ExternallyControlledLifetimeManager());
        }

        internal global::Unity.IUnityContainer Inner
        {
            get { return inner; }
        }

        public IEnumerable<ContainerRegistration> Registrations
        {
            get { return inner.Registrations.Select(r => new ContainerRegistration(r.RegisteredType, r.MappedToType, r.Name)); }
        }

        public IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers)
        {
            // The served container takes no type mapping beside a factory (the factory builds the
            // object), and needs one otherwise: a type registered alone maps to itself.
            bool hasFactory = injectionMembers != null && injectionMembers.OfType<InjectionFactory>().Any();
            to = hasFactory ? null : to ?? from;
            inner.RegisterType(from, to, name, (global::Unity.Lifetime.ITypeLifetimeManager)lifetimeManager?.CreateInner(),
                (injectionMembers ?? new InjectionMember[0]).Select(m => m.CreateInner(this)).ToArray());
            return this;
        }

        public IUnityContainer RegisterInstance(Type t, string name, object instance, LifetimeManager lifetime)
        {
            inner.RegisterInstance(t, name, instance, (global::Unity.Lifetime.IInstanceLifetimeManager)(lifetime ?? new ContainerControlledLifetimeManager()).CreateInner());
            return this;
        }

        public object Resolve(Type t, string name, params ResolverOverride[] resolverOverrides)
        {
            // A failed resolve throws the served Unity's ResolutionFailedException, not the old
            // Microsoft.Practices.Unity one that callers of the old API would catch.
            return inner.Resolve(t, name, (resolverOverrides ?? new ResolverOverride[0]).Select(o => o.CreateInner()).ToArray());
        }

        public IEnumerable<object> ResolveAll(Type t, params ResolverOverride[] resolverOverrides)
        {
            return global::Unity.UnityContainerExtensions.ResolveAll(inner, t, (resolverOverrides ?? new ResolverOverride[0]).Select(o => o.CreateInner()).ToArray());
        }

        public IUnityContainer AddExtension(UnityContainerExtension extension)
        {
            extension.InitializeExtension(this, new ExtensionContext(contextExtension.Inner));
            return this;
        }

        public void Dispose()
        {
            inner.Dispose();
        }

        /// <summary>Gives the old API's extensions the served container's extension context.</summary>
        private sealed class ContextExtension : global::Unity.Extension.UnityContainerExtension
        {
            public global::Unity.Extension.ExtensionContext Inner
            {
                get { return Context; }
            }

            protected override void Initialize()
            {
            }
        }
    }
}
