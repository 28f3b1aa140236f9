/*
 * Turns a DMP session into an App Connect Selection by copying the id and name of each of five
 * levels: project, experiment, workflow, workstep and dataset.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Selection = DmpLibraryAthenaAppConnect.Models.Selection;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Extensions
{
    public static class DMPAppConnectSelectionExtensions
    {
        /// <summary>
        /// The session's entities as the App Connect selection window takes its previous selection.
        /// </summary>
        public static Selection GetAppConnectSelection(this IDMPSession dmpSession)
        {
            // AcquisitionRunId has no place in the selection and is not copied. Null ids or names
            // pass through as null.
            return new Selection
            {
                ProjectId = dmpSession.ProjectId,
                ProjectName = dmpSession.ProjectName,
                ExperimentId = dmpSession.ExperimentId,
                ExperimentName = dmpSession.ExperimentName,
                WorkflowId = dmpSession.WorkflowId,
                WorkflowName = dmpSession.WorkflowName,
                WorkstepId = dmpSession.WorkstepId,
                WorkstepName = dmpSession.WorkstepName,
                DatasetId = dmpSession.DatasetId,
                DatasetName = dmpSession.DatasetName
            };
        }
    }
}
