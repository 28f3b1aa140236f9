/*
 * Maps each concrete proxy type to a constructor delegate bound to one HTTP client and one
 * settings object, and creates proxies on request by type. Every GetEntity call runs the delegate
 * again, so each call returns a new proxy rather than a cached one.
 */
using System;
using System.Collections.Generic;
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.Entities;
using Core.Shared.DMPProxies.Interfaces;

namespace Core.Shared.DMPProxies.Services
{
    public sealed class DMPEntityFactory : IDMPEntityFactory
    {
        /// <summary>
        /// Keyed by the concrete class, so asking for an interface type finds no entry.
        /// </summary>
        private readonly IDictionary<Type, Func<object>> _entityDictionary;

        private static IDictionary<Type, Func<object>> CreateDictionary(IDMPHttpClient httpClient, EntitySettings settings)
        {
            // The delegates read settings when they run, not when the map is built, so changes to
            // the settable URLs after construction affect proxies created later.
            return new Dictionary<Type, Func<object>>
            {
                // v1
                { typeof(DMPProjects),                   () => new DMPProjects(httpClient, settings.ProjectsUrl) },
                { typeof(DMPExperiments),                () => new DMPExperiments(httpClient, settings.ExperimentsUrl) },
                { typeof(DMPWorkflows),                  () => new DMPWorkflows(httpClient, settings.WorkflowsUrl) },
                { typeof(DMPSteps),                      () => new DMPSteps(httpClient, settings.StepsUrl) },
                { typeof(DMPDatasets),                   () => new DMPDatasets(httpClient, settings.DatasetsUrl) },
                { typeof(DMPFiles),                      () => new DMPFiles(httpClient, settings.FilesUrl) },
                { typeof(DMPProperties),                 () => new DMPProperties(httpClient, settings.PropertiesUrl) },
                { typeof(DMPGrids),                      () => new DMPGrids(httpClient, settings.GridsUrl) },
                { typeof(DMPSamples),                    () => new DMPSamples(httpClient, settings.SamplesUrl) },
                { typeof(DMPThumbnails),                 () => new DMPThumbnails(httpClient, settings.ThumbnailsUrl) },
            };
        }

        public DMPEntityFactory(IDMPHttpClient dmpHttpClient, EntitySettings settings)
        {
            if (dmpHttpClient == null)
            {
                throw new ArgumentNullException(nameof(dmpHttpClient));
            }

            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }

            _entityDictionary = CreateDictionary(dmpHttpClient, settings);
        }

        public T GetEntity<T>() where T : class
        {
            if (!_entityDictionary.ContainsKey(typeof(T)))
            {
                // Thrown for any type missing from the map; the exception carries no message.
                throw new IndexOutOfRangeException();
            }

            // The cast cannot yield null for a registered key, because each delegate builds
            // exactly the key's type.
            return _entityDictionary[typeof(T)]() as T;
        }
    }
}
