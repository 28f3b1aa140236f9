using Core.Shared.DMPProxies.DMPv2.Interfaces;

namespace Core.Shared.DMPProxies.Simulation
{
    /// <summary>
    /// The DMP V2 entities over the simulated V1 entities: projects and experiments are folders, workflows, steps and
    /// datasets are activities. A V2 id names the V1 kind and id ("step/3"), since V1 ids are unique only within a kind.
    /// </summary>
    public sealed class SimulatedDMPActivityEntities : IDMPActivityEntities
    {
        public IDMPFolders Folders { get; }
        public IDMPActivities Activities { get; }
        public IDMPThumbnails Thumbnails { get; }

        public SimulatedDMPActivityEntities(int seed = 100)
        {
            var entities = new SimulatedDMPEntities(seed);
            Folders = new SimulatedDMPFolders(entities);
            Activities = new SimulatedDMPActivities(entities);
            Thumbnails = new SimulatedDMPThumbnails(entities);
        }
    }
}
