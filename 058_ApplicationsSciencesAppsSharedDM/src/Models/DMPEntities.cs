using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Datasets;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Experiments;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Projects;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Thumbnails;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Worksteps;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Workflows;

using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Datasets;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Experiments;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Projects;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Thumbnails;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Worksteps;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Workflows;
using Core.Shared.DMPProxies.DMPv2.Interfaces;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models
{
    /// <summary>
    /// Concrete implementation for IDMPEntities. Creates a collection of sub-objects of specific IDMP* entity types (Project, Experiment, Offload...), passing it a given DMP User's login model.
    /// </summary>
    public sealed class DMPEntities : IDMPEntities
    {
        /// <summary>
        /// An object containing methods focused on related to DMP Projects.
        /// </summary>
        public IDMPProjects Projects { get; }

        /// <summary>
        /// An object containing methods focused on related to DMP Experiments.
        /// </summary>
        public IDMPExperiments Experiments { get; }

        public IDMPWorkflows Workflows { get; }

        public IDMPWorksteps Worksteps{ get; }

        public IDMPDatasets Datasets { get; }

        public IDMPThumbnails Thumbnails { get; }

        /// <summary>
        /// Creates a collection of sub-objects that correspond to different IDMP* entities, each with a working DMP login model.
        /// </summary>
        public DMPEntities(IDMPLoginModel dmpLoginModel, IDMPActivityEntities dmpActivityEntities )
        {
            // Projects and experiments both get the Folders member of the activity entities, while
            // workflows, work steps and datasets share Activities; a null dmpActivityEntities
            // throws here before any member is set.
            Projects = new DMPProjects(dmpLoginModel, dmpActivityEntities.Folders);
            // Gets the same login model and Folders instance as Projects, so both work under one
            // user's login.
            Experiments = new DMPExperiments(dmpLoginModel, dmpActivityEntities.Folders);
            // Workflows, work steps and datasets read from the same Activities member rather than
            // separate copies.
            Workflows = new DMPWorkflows(dmpLoginModel, dmpActivityEntities.Activities );
            Worksteps = new DMPWorksteps(dmpLoginModel, dmpActivityEntities.Activities);
            Datasets = new DMPDatasets(dmpLoginModel, dmpActivityEntities.Activities); 
            // Set last; thumbnail access is the only member built from Thumbnails. All six
            // properties are get-only, so the login model given here stays with this object for
            // its whole life.
            Thumbnails = new DMPThumbnails(dmpLoginModel, dmpActivityEntities.Thumbnails); 
        }
    }
}
