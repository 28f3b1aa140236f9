/*
 * Builds the V2 set of DMP entity services from one login model and one proxy bundle. Every
 * service gets the same login model, so each call reads the current access token from it. Projects
 * and experiments both work on the folder proxy. Workflows, worksteps and datasets share the
 * activity proxy, and thumbnails use the thumbnail proxy.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Datasets;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Experiments;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Projects;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Thumbnails;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Workflows;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Worksteps;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Datasets;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Experiments;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Projects;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Thumbnails;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Workflows;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Worksteps;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models
{
    public sealed class DMPEntitiesV2 : IDMPEntities
    {
        public IDMPProjects Projects { get; }
        public IDMPExperiments Experiments { get; }
        public IDMPWorkflows Workflows { get; }
        public IDMPWorksteps Worksteps { get; }
        public IDMPDatasets Datasets { get; }
        public IDMPThumbnails Thumbnails { get; }

        /// <summary>
        /// Every property is assigned once here and never replaced, so callers can hold on to any
        /// of them. dmpActivityEntities is dereferenced at once, so a null bundle throws during
        /// construction.
        /// </summary>
        public DMPEntitiesV2(IDMPLoginModel dmpLoginModel, Core.Shared.DMPProxies.DMPv2.Interfaces.IDMPActivityEntities dmpActivityEntities)
        {
            Projects = new DMPProjectsV2(dmpLoginModel, dmpActivityEntities.Folders);
            Experiments = new DMPExperimentsV2(dmpLoginModel, dmpActivityEntities.Folders);
            Workflows = new DMPWorkflowsV2(dmpLoginModel, dmpActivityEntities.Activities);
            Worksteps = new DMPWorkstepsV2(dmpLoginModel, dmpActivityEntities.Activities);
            Datasets = new DMPDatasetsV2(dmpLoginModel, dmpActivityEntities.Activities);
            Thumbnails = new DMPThumbnailsV2(dmpLoginModel, dmpActivityEntities.Thumbnails);
        }
    }
}
