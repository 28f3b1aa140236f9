/*
 * Gathers one accessor per entity kind, so callers can reach projects, experiments, workflows,
 * steps, datasets, files, properties, samples, grids and thumbnails through one object.
 */
namespace Core.Shared.DMPProxies.DMPv1.Interfaces
{
    public interface IDMPEntities
    {
        IDMPProjects Projects { get; }
        IDMPExperiments Experiments { get; }
        IDMPWorkflows Workflows { get; }
        IDMPSteps Steps { get; }
        IDMPDatasets Datasets { get; }
        IDMPFiles Files { get; }
        IDMPProperties Properties { get; }
        IDMPSamples Samples { get; }
        IDMPGrids Grids { get; }
        IDMPThumbnails Thumbnails { get; }
    }
}
