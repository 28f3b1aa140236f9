/*
 * Wraps a Unity container. Most registrations are skipped when a matching one already exists, a
 * missing lifetime manager defaults to ContainerControlledLifetimeManager, and resolving through
 * Resolve can be switched off. RegisterDecorator layers a decorator over the latest mapping of an
 * interface and builds the inner object without going back through the unnamed interface mapping.
 * Resolutions and null registrations are logged as warnings with a short call-site trace, and an
 * app setting can add a logging extension at construction.
 */
using System;
using System.Linq;
using System.Text;
using Rendario.Applications.Common.Logging;
using Microsoft.Practices.Unity;

namespace Applications.SciencesAppsShared.Infrastructure.Common;

/// <inheritdoc />
public class UnityContainerProxy : IUnityContainerProxy
{
    private static readonly LogMessage Log = new("UnityContainerProxy", typeof(UnityContainerProxy));
    private IUnityContainer Container { get; }

    /// <inheritdoc />
    public bool IsResolvingAllowed { get; set; } = true;

    /// <summary>
    ///     Instantiates a new object of type <see cref="UnityContainerProxy" />.
    /// </summary>
    public UnityContainerProxy(IUnityContainer container)
    {
        // The extension is added only when the LogInstanceCreation setting parses as true. The
        // container returned by AddExtension is the one that is kept.
        if (ShouldLogInstanceCreation())
        {
            container = container.AddExtension(new LoggingContainerExtension());
        }

        Container = container;
    }

    /// <inheritdoc />
    public IUnityContainerProxy RegisterDecorator<TInterface, TDecorator>(
        LifetimeManager lifetimeManager = null,
        params InjectionMember[] injectionMembers)
        where TDecorator : class, TInterface
    {
        var container = Container;

        // The last registration for TInterface is taken as the one to decorate. If there is none,
        // nothing can be wrapped and an ArgumentException is thrown.
        var registration = container.Registrations.LastOrDefault(x => x.RegisteredType == typeof(TInterface));
        if (registration == null)
        {
            throw new ArgumentException("No existing registration found for the type "+ typeof(TInterface));
        }

        if (lifetimeManager == null)
        {
            lifetimeManager = new ContainerControlledLifetimeManager();
        }

        // For an earlier decorator, MappedToType is that decorator's type. The query below then
        // finds its GUID name, because that name is also used by a registration of a different
        // type: the decorator's own RegisterType under the same GUID.
        var baseMappedType = registration.MappedToType;
        // When the previous mapping is itself a decorator, it is also registered under its own
        // name, and that name is used to resolve it.
        var previousDecoratorName = container.Registrations
            .Where(x => x.RegisteredType == typeof(TInterface) && x.MappedToType == baseMappedType && x.Name != null)
            .Select(x => x.Name)
            .LastOrDefault(n => container.Registrations.Any(r => r.RegisteredType != typeof(TInterface) && r.Name == n));
        // One fresh GUID names both the decorator's own type registration and its named TInterface
        // registration. This pairing is what the previous-decorator query matches on the next
        // call.
        var uniqueId = Guid.NewGuid().ToString();

        container.RegisterType<TDecorator>(uniqueId, lifetimeManager, injectionMembers);

        // Example with Impl, then D1, then D2 registered: resolving TInterface runs D2's factory.
        // That factory resolves TInterface by D1's GUID, which runs D1's factory, which resolves
        // Impl by its concrete type. D2 therefore receives D1, and D1 receives Impl.
        Func<IUnityContainer, object> build = c =>
            {
                // The previous type is resolved by its concrete type, or by the name of the
                // previous decorator, and not through the unnamed TInterface mapping. Resolving
                // through that mapping would run this same factory again and recurse.
                var untypedPrevious = previousDecoratorName != null
                    ? (object)c.Resolve<TInterface>(previousDecoratorName)
                    : c.Resolve(baseMappedType);
                return c.Resolve<TDecorator>(uniqueId, new DependencyOverride<TInterface>(untypedPrevious));
            };
        // The named copy lets a later decorator resolve this one. The unnamed registration
        // replaces the default mapping, so a plain Resolve of TInterface returns the outermost
        // decorator.
        container.RegisterType<TInterface, TDecorator>(uniqueId, null, new InjectionFactory(build));
        container.RegisterType<TInterface, TDecorator>(
            new InjectionFactory(build));
        return this;
    }

    /// <inheritdoc />
    public IUnityContainerProxy RegisterType<TInterface, TImplementation>(
        LifetimeManager lifetimeManager = null,
        params InjectionMember[] injectionMembers)
        where TImplementation : TInterface
    {
        // Skipped when any registration for TInterface exists, named or not. The first
        // registration wins and later calls have no effect.
        if (!IsInterfaceRegistered<TInterface>())
        {
            if (lifetimeManager == null)
            {
                lifetimeManager = new ContainerControlledLifetimeManager();
            }

            Container.RegisterType<TInterface, TImplementation>(lifetimeManager, injectionMembers);
        }
        return this;
    }

    /// <inheritdoc />
    public IUnityContainerProxy RegisterTypeWithName<TInterface, TImplementation>(
        string name,
        LifetimeManager lifetimeManager = null,
        params InjectionMember[] injectionMembers)
        where TImplementation : TInterface
    {
        // Only a registration with the same name blocks this one; string.Equals also matches two
        // null names.
        if (!IsInterfaceRegistered<TInterface>(name))
        {
            if (lifetimeManager == null)
            {
                lifetimeManager = new ContainerControlledLifetimeManager();
            }

            Container.RegisterType<TInterface, TImplementation>(name, lifetimeManager, injectionMembers);
        }

        return this;
    }

    /// <inheritdoc />
    public IUnityContainerProxy RegisterInstance<TInterface, TImplementation>(
        TImplementation instance,
        LifetimeManager lifetimeManager = null)
        where TImplementation : TInterface
    {
        // A null instance is registered as a factory that returns null. This branch ignores the
        // lifetime manager and does no duplicate check.
        if (instance == null)
        {
            Log.Developer2.Warning($"Registering type {typeof(TImplementation)} as null. \nTrace: {GetCurrentStackTraceString()}");
            Container.RegisterType<TInterface>(new InjectionFactory(_ => null));
        }
        else if (!IsImplementationRegistered<TImplementation>())
        {
            if (lifetimeManager == null)
            {
                lifetimeManager = new ContainerControlledLifetimeManager();
            }

            // The duplicate check uses the generic TImplementation, not the instance's runtime
            // type.
            Container.RegisterInstance((TInterface)instance, lifetimeManager);
        }

        return this;
    }

    /// <inheritdoc />
    public IUnityContainerProxy RegisterInstance<TInterface>(TInterface instance, LifetimeManager lifetimeManager = null)
    {
        if (instance == null)
        {
            Log.Developer2.Warning($"Registering type {typeof(TInterface)} as null. \nTrace: {GetCurrentStackTraceString()}");
            Container.RegisterType<TInterface>(new InjectionFactory(_ => null));
        }
        else if (!IsImplementationRegistered(instance.GetType()))
        {
            if (lifetimeManager == null)
            {
                lifetimeManager = new ContainerControlledLifetimeManager();
            }

            // Here the duplicate check compares mapped types against the instance's runtime type
            // rather than against TInterface.
            Container.RegisterInstance(instance, lifetimeManager);
        }

        return this;
    }

    /// <inheritdoc />
    public IUnityContainerProxy RegisterType<TImplementation>(LifetimeManager lifetimeManager = null, params InjectionMember[] injectionMembers)
    {
        if (!IsImplementationRegistered<TImplementation>())
        {
            if (lifetimeManager == null)
            {
                lifetimeManager = new ContainerControlledLifetimeManager();
            }

            Container.RegisterType<TImplementation>(lifetimeManager, injectionMembers);
        }

        return this;
    }

    /// <inheritdoc />
    public void RegisterNavigationView<TImplementation>()
    {
        // Maps object to the view type under the type's simple name, so the view can be resolved
        // as object by that name. There is no duplicate check.
        Container.RegisterType(typeof(object), typeof(TImplementation), typeof(TImplementation).Name);
    }

    /// <inheritdoc />
    public void LoadDependency<TImplementation>()
    {
        // The resolved object is discarded. Unlike Resolve, this method does not check
        // IsResolvingAllowed.
        Log.Developer2.Warning($"Resolving type {typeof(TImplementation)}. \nTrace: {GetCurrentStackTraceString()}");
        Container.Resolve<TImplementation>();
    }

    /// <summary>
    ///     Resolving <see cref="TInterface"/>.
    /// </summary>
    protected TInterface Resolve<TInterface>()
    {
        if (!IsResolvingAllowed)
        {
            throw new InvalidOperationException($"Could not resolve type {typeof(TInterface)}: resolving not allowed!");
        }

        Log.Developer2.Warning($"Resolving type {typeof(TInterface)}. \nTrace: {GetCurrentStackTraceString()}");
        return Container.Resolve<TInterface>();
    }

    private bool IsImplementationRegistered<TImplementation>()
    {
        return IsImplementationRegistered(typeof(TImplementation));
    }

    private bool IsImplementationRegistered(Type implementationType)
    {
        return Container.Registrations.Any(x => x.MappedToType == implementationType);
    }

    private bool IsInterfaceRegistered<TInterface>()
    {
        return Container.Registrations.Any(x => x.RegisteredType == typeof(TInterface));
    }

    private bool IsInterfaceRegistered<TInterface>(string name)
    {
        return Container.Registrations.Any(x => x.RegisteredType == typeof(TInterface) && string.Equals(x.Name, name));
    }

    private static string GetCurrentStackTraceString()
    {
        var sb = new StringBuilder();
        var st = new System.Diagnostics.StackTrace(true);
        // Skipping two frames drops this helper and the method that called it, leaving up to five
        // frames of its callers. If GetFrames returns null, the trace is empty.
        foreach (var frame in st.GetFrames()?.Skip(2).Take(5) ?? Array.Empty<System.Diagnostics.StackFrame>())
        {
            var method = frame.GetMethod();
            sb.Append($"   at {method}");

            string file = frame.GetFileName();
            if (!string.IsNullOrEmpty(file))
            {
                int line = frame.GetFileLineNumber();
                sb.Append($" in {file}:line {line}");
            }

            sb.AppendLine();
        }

        return sb.ToString();
    }

    /// <summary>
    ///     Check, if container should log instance creation
    /// </summary>
    /// <returns>
    ///     The <see cref="bool" />.
    /// </returns>
    private bool ShouldLogInstanceCreation()
    {
        const string settingValue = "LogInstanceCreation";

        var logInstantiation = System.Configuration.ConfigurationManager.AppSettings.Get(settingValue);

        // True only when bool.TryParse accepts the value and it is true, such as "true" or "True".
        // A missing, empty or unparsable value gives false.
        return !string.IsNullOrEmpty(logInstantiation) && bool.TryParse(logInstantiation, out var isEnable) && isEnable;
    }
}
