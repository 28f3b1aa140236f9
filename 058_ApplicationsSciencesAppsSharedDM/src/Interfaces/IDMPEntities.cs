/*
 * Groups the entity accessors under one object. Their listings follow a chain: projects need no
 * parent, experiments take a project, workflows an experiment, worksteps a workflow and datasets a
 * workstep. Thumbnails are only fetched by id.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Datasets;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Experiments;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Projects;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Thumbnails;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Workflows;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Worksteps;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces
{
    public interface IDMPEntities
    {
        IDMPProjects Projects { get; }
        IDMPExperiments Experiments { get; }
        IDMPWorkflows Workflows { get; }
        IDMPWorksteps Worksteps { get; }
        IDMPDatasets Datasets { get; }
        IDMPThumbnails Thumbnails { get; }
    }
}
