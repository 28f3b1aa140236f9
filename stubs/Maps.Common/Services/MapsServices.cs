// Stands in for the Maps host's service registry: the host registers its services (histograms, layer locks,
// dialogs) and plug-ins look them up by type.
using System;
using System.Collections.Concurrent;

namespace Maps.Common.Services
{
    public static class MapsServices
    {
        private static readonly ConcurrentDictionary<Type, object> services = new ConcurrentDictionary<Type, object>();

        public static void RegisterService<T>(T service) where T : class => services[typeof(T)] = service;

        /// <summary>The registered service, or null when the host registered none of that type.</summary>
        public static T GetService<T>() where T : class => services.TryGetValue(typeof(T), out object service) ? (T) service : null;
    }
}
