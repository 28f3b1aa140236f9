/*
 * Gathers every kind of DMP entity behind one object, with each kind reached through its own
 * interface. All of them come from a single entity factory at construction. The properties are
 * get-only and set once in the constructor, so callers share the same instances for the proxy's
 * whole lifetime.
 */
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.Entities;

namespace Core.Shared.DMPProxies
{
    /// <summary>
    /// Provides access to any DMP entities.
    /// </summary>
    public sealed class DMPEntitiesProxy : IDMPEntities
    {
        public IDMPProjects           Projects    { get; }
        public IDMPExperiments        Experiments { get; }
        public IDMPWorkflows          Workflows   { get; }
        public IDMPSteps              Steps       { get; }
        public IDMPDatasets           Datasets    { get; }
        public IDMPFiles              Files       { get; }
        public IDMPProperties         Properties  { get; }
        public IDMPGrids              Grids       { get; }
        public IDMPSamples            Samples     { get; }
        public IDMPThumbnails         Thumbnails  { get; }

        /// <summary>
        /// Create an instance of the <see cref="DMPEntitiesProxy"/>.
        /// </summary>
        /// <param name="factory">Entity builder instance to use.</param>
        public DMPEntitiesProxy(IDMPEntityFactory factory)
        {
            // Each call asks the factory for one concrete entity type, in a fixed order. A null
            // factory fails at this first call with a NullReferenceException, before any property
            // is set.
            Projects    = factory.GetEntity<DMPProjects>();
            Experiments = factory.GetEntity<DMPExperiments>();
            Workflows   = factory.GetEntity<DMPWorkflows>();
            Steps       = factory.GetEntity<DMPSteps>();
            Datasets    = factory.GetEntity<DMPDatasets>();
            Files       = factory.GetEntity<DMPFiles>();
            Properties  = factory.GetEntity<DMPProperties>();
            Grids       = factory.GetEntity<DMPGrids>();
            Samples     = factory.GetEntity<DMPSamples>();
            Thumbnails  = factory.GetEntity<DMPThumbnails>();
        }
    }
}
