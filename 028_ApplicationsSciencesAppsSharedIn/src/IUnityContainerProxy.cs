/*
 * Declares a wrapper over a Unity container. Its registration methods return the proxy itself, so
 * registrations can be chained. It registers types by interface, by name, as decorators or as
 * instances, each with an optional lifetime manager, and it also registers navigation views, loads
 * dependencies and exposes a settable switch for whether resolving is allowed.
 */
using System;
using System.Linq;
using System.Text;
using Rendario.Applications.Common.Logging;
using Microsoft.Practices.Unity;

namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    /// <summary>The contract of <see cref="UnityContainerProxy"/>, as its callers use it.</summary>
    public interface IUnityContainerProxy
    {
        bool IsResolvingAllowed { get; set; }
        /// <summary>
        /// The constraint requires TDecorator to be a reference type that implements TInterface.
        /// </summary>
        IUnityContainerProxy RegisterDecorator<TInterface, TDecorator>(LifetimeManager lifetimeManager = null, params InjectionMember[] injectionMembers)
            where TDecorator : class, TInterface;
        IUnityContainerProxy RegisterType<TInterface, TImplementation>(LifetimeManager lifetimeManager = null, params InjectionMember[] injectionMembers)
            where TImplementation : TInterface;
        IUnityContainerProxy RegisterTypeWithName<TInterface, TImplementation>(string name, LifetimeManager lifetimeManager = null, params InjectionMember[] injectionMembers)
            where TImplementation : TInterface;
        IUnityContainerProxy RegisterInstance<TInterface, TImplementation>(TImplementation instance, LifetimeManager lifetimeManager = null)
            where TImplementation : TInterface;
        /// <summary>
        /// In this overload, TInterface can be inferred from the compile-time type of the instance
        /// passed in.
        /// </summary>
        IUnityContainerProxy RegisterInstance<TInterface>(TInterface instance, LifetimeManager lifetimeManager = null);
        /// <summary>
        /// Registers a type under itself, with no separate interface type argument.
        /// </summary>
        IUnityContainerProxy RegisterType<TImplementation>(LifetimeManager lifetimeManager = null, params InjectionMember[] injectionMembers);
        void RegisterNavigationView<TImplementation>();
        void LoadDependency<TImplementation>();
    }
}
