using System;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces
{
    /// <summary>
    /// What every DMP entity (project, experiment, workflow, workstep, dataset, thumbnail) holds.
    /// </summary>
    public interface IDMPEntity
    {
        string Id { get; }
        string Name { get; }
        string Description { get; }
        string CreatorName { get; }
        DateTime CreationDate { get; }
        DateTime UpdateDate { get; }
        string ThumbnailId { get; }
    }
}
