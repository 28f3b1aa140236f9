namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Extensions
{
    using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
    using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Datasets;
    using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Experiments;
    using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Projects;
    using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Worksteps;
    using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Workflows;
    using Applications.SciencesAppsShared.DMP.BusinessLogic.Models;
    using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Workflows;

    /// <summary> Extensions for <see cref="IDMPSession" />. </summary>
    public static class DMPSessionExtensions
    {
        /// <summary> Reset the <see cref="IDMPSession" />. </summary>
        /// <param name="dmpSession"> The session. </param>
        /// <returns> The <see cref="IDMPSession" />. </returns>
        public static IDMPSession Reset(this IDMPSession dmpSession)
        {
            // Fields are set to empty rather than null, so after a reset the IsXSelected checks
            // return false. Under IsSameAs, though, a reset session does not equal one whose
            // fields are null.
            dmpSession.ProjectId = string.Empty;
            dmpSession.ProjectName = string.Empty;
            dmpSession.ExperimentId = string.Empty;
            dmpSession.ExperimentName = string.Empty;
            dmpSession.WorkflowId = string.Empty;
            dmpSession.WorkflowName = string.Empty;
            dmpSession.WorkstepId = string.Empty;
            dmpSession.WorkstepName = string.Empty;
            dmpSession.DatasetId = string.Empty;
            dmpSession.DatasetName = string.Empty;
            dmpSession.AcquisitionRunId = string.Empty;
            return dmpSession;
        }

        /// <summary> Clone the <see cref="IDMPSession" />. </summary>
        /// <param name="dmpSession"> The session. </param>
        /// <returns> The <see cref="IDMPSession" />. </returns>
        public static IDMPSession Clone(this IDMPSession dmpSession)
        {
            // The copy is a new DMPSession whatever type the source is, so any data a different
            // implementation carries beyond these eleven fields is lost.
            return new DMPSession
                {
                    // Do not deep clone, return a new instance with all strings referenced.
                    ProjectId = dmpSession.ProjectId,
                    ProjectName = dmpSession.ProjectName,
                    ExperimentId = dmpSession.ExperimentId,
                    ExperimentName = dmpSession.ExperimentName,
                    WorkflowId = dmpSession.WorkflowId,
                    WorkflowName = dmpSession.WorkflowName,
                    WorkstepId = dmpSession.WorkstepId,
                    WorkstepName = dmpSession.WorkstepName,
                    DatasetId = dmpSession.DatasetId,
                    DatasetName = dmpSession.DatasetName,
                    AcquisitionRunId = dmpSession.AcquisitionRunId,
                };
        }
        
        /// <summary> Update this <see cref="IDMPSession" /> with another <see cref="IDMPSession" />. </summary>
        /// <param name="dmpSession"> The session. </param>
        /// <param name="otherDMPSession"> The other <see cref="IDMPSession" />. </param>
        /// <returns> The <see cref="IDMPSession" />. </returns>
        public static IDMPSession UpdateWith(this IDMPSession dmpSession, IDMPSession otherDMPSession)
        {
            // A null source clears this session rather than leaving it unchanged, so
            // UpdateWith(null) behaves like Reset and returns the same instance.
            if (otherDMPSession == null)
            {
                return dmpSession.Reset();
            }

            // Updating a session with itself is a no-op; returning early skips rewriting every
            // field with its own value.
            if (ReferenceEquals(dmpSession, otherDMPSession))
            {
                return dmpSession;
            }

            // Do not deep clone, use the exisitng instance with all strings referenced from otherDMPSession.
            dmpSession.ProjectId = otherDMPSession.ProjectId;
            dmpSession.ProjectName = otherDMPSession.ProjectName;
            dmpSession.ExperimentId = otherDMPSession.ExperimentId;
            dmpSession.ExperimentName = otherDMPSession.ExperimentName;
            dmpSession.WorkflowId = otherDMPSession.WorkflowId;
            dmpSession.WorkflowName = otherDMPSession.WorkflowName;
            dmpSession.WorkstepId = otherDMPSession.WorkstepId;
            dmpSession.WorkstepName = otherDMPSession.WorkstepName;
            dmpSession.DatasetId = otherDMPSession.DatasetId;
            dmpSession.DatasetName = otherDMPSession.DatasetName;
            dmpSession.AcquisitionRunId = otherDMPSession.AcquisitionRunId;
            return dmpSession;
        }

        /// <summary> Update this <see cref="IDMPSession" /> with the <paramref name="project" />. </summary>
        /// <param name="dmpSession"> The session. </param>
        /// <param name="project"> The project. </param>
        /// <returns> The <see cref="IDMPSession" />. </returns>
        public static IDMPSession UpdateWithProject(this IDMPSession dmpSession, IDMPProject project)
        {
            // Only the project fields change. The experiment, workflow, workstep, dataset and run
            // ids are kept, so a caller switching project must clear or replace them to keep the
            // context consistent. A null project throws.
            dmpSession.ProjectId = project.Id;
            dmpSession.ProjectName = project.Name;
            return dmpSession;
        }

        /// <summary> Update this <see cref="IDMPSession" /> with the <paramref name="experiment" />. </summary>
        /// <param name="dmpSession"> The session. </param>
        /// <param name="experiment"> The experiment. </param>
        /// <returns> The <see cref="IDMPSession" />. </returns>
        public static IDMPSession UpdateWithExperiment(this IDMPSession dmpSession, IDMPExperiment experiment)
        {
            // Only the experiment fields change; the project and the lower levels are left as they
            // are. A null experiment throws.
            dmpSession.ExperimentId = experiment.Id;
            dmpSession.ExperimentName = experiment.Name;
            return dmpSession;
        }

        /// <summary> Update this <see cref="IDMPSession" /> with the <paramref name="workflow" />. </summary>
        /// <param name="dmpSession"> The session. </param>
        /// <param name="workflow"> The workflow. </param>
        /// <returns> The <see cref="IDMPSession" />. </returns>
        public static IDMPSession UpdateWithWorkflow(this IDMPSession dmpSession, IDMPWorkflow workflow)
        {
            // Only the workflow fields change; a workstep from the previous workflow stays
            // selected unless the caller replaces it. A null workflow throws.
            dmpSession.WorkflowId = workflow.Id;
            dmpSession.WorkflowName = workflow.Name;
            return dmpSession;
        }

        /// <summary> Update this <see cref="IDMPSession" /> with the <paramref name="workstep" />. </summary>
        /// <param name="dmpSession"> The session. </param>
        /// <param name="workstep"> The workstep. </param>
        /// <returns> The <see cref="IDMPSession" />. </returns>
        public static IDMPSession UpdateWithWorkstep(this IDMPSession dmpSession, IDMPWorkstep workstep)
        {
            // Only the workstep fields change. A null workstep throws.
            dmpSession.WorkstepId = workstep.Id;
            dmpSession.WorkstepName = workstep.Name;
            return dmpSession;
        }

        /// <summary> Update this <see cref="IDMPSession" /> with the <paramref name="dataset" />. </summary>
        /// <param name="dmpSession"> The session. </param>
        /// <param name="dataset"> The dataset. </param>
        /// <returns> The <see cref="IDMPSession" />. </returns>
        public static IDMPSession UpdateWithDataset(this IDMPSession dmpSession, IDMPDataset dataset)
        {
            // Only the dataset fields change; AcquisitionRunId is left as it is. A null dataset
            // throws.
            dmpSession.DatasetId = dataset.Id;
            dmpSession.DatasetName = dataset.Name;
            return dmpSession;
        }

        /// <summary> Checks if this <see cref="IDMPSession" /> has a dataset selected. </summary>
        /// <param name="dmpSession"> The session. </param>
        /// <returns> <see langword="true" /> if the session has a dataset selected; <see langword="false" /> otherwise. </returns>
        public static bool IsDatasetSelected(this IDMPSession dmpSession)
        {
            // The null-conditional makes a null session report no selection instead of throwing.
            // An empty id, as left by Reset, also counts as not selected.
            return !string.IsNullOrEmpty(dmpSession?.DatasetId);
        }

        /// <summary> Checks if this <see cref="IDMPSession" /> has a workflow selected. </summary>
        /// <param name="dmpSession"> The session. </param>
        /// <returns> <see langword="true" /> if the session has a workflow selected; <see langword="false" /> otherwise. </returns>
        public static bool IsWorkflowSelected(this IDMPSession dmpSession)
        {
            // Same rule as for datasets: null session, null id and empty id all mean no workflow
            // is selected.
            return !string.IsNullOrEmpty(dmpSession?.WorkflowId);
        }

        /// <summary> Checks if this <see cref="IDMPSession" /> has a workstep selected. </summary>
        /// <param name="dmpSession"> The session. </param>
        /// <returns> <see langword="true" /> if the session has a workstep selected; <see langword="false" /> otherwise. </returns>
        public static bool IsWorkstepSelected(this IDMPSession dmpSession)
        {
            // Same rule as for datasets: null session, null id and empty id all mean no workstep
            // is selected.
            return !string.IsNullOrEmpty(dmpSession?.WorkstepId);
        }

        /// <summary> Check if this <see cref="IDMPSession" /> is the same as the <paramref name="otherDMPSession" />. </summary>
        /// <param name="dmpSession"> The session. </param>
        /// <param name="otherDMPSession"> The other <see cref="IDMPSession" />. </param>
        /// <param name="ignoreAcquisitionRunId">
        /// <see langword="true" /> if the <see cref="IDMPSession.AcquisitionRunId" /> should be ignored;
        /// <see langword="false" /> if the <see cref="IDMPSession.AcquisitionRunId" /> should be used for the check.
        /// </param>
        /// <returns> <see langword="true" /> if the sessions are the same; <see langword="false" /> otherwise. </returns>
        public static bool IsSameAs(this IDMPSession dmpSession, IDMPSession otherDMPSession, bool ignoreAcquisitionRunId = false)
        {
            // Null other session counts as different, so a reset session still differs from no
            // session. The comparison is ordinal and case sensitive, and a null field equals only
            // null, not an empty string. Passing true for ignoreAcquisitionRunId treats two
            // sessions that differ only in run as the same context.
            return otherDMPSession != null &&
                 dmpSession.ProjectId == otherDMPSession.ProjectId &&
                 dmpSession.ProjectName == otherDMPSession.ProjectName &&
                 dmpSession.ExperimentId == otherDMPSession.ExperimentId &&
                 dmpSession.ExperimentName == otherDMPSession.ExperimentName &&
                 dmpSession.WorkflowId == otherDMPSession.WorkflowId &&
                 dmpSession.WorkflowName == otherDMPSession.WorkflowName &&
                 dmpSession.WorkstepId == otherDMPSession.WorkstepId &&
                 dmpSession.WorkstepName == otherDMPSession.WorkstepName &&
                 dmpSession.DatasetId == otherDMPSession.DatasetId &&
                 dmpSession.DatasetName == otherDMPSession.DatasetName &&
                 (ignoreAcquisitionRunId || dmpSession.AcquisitionRunId == otherDMPSession.AcquisitionRunId);
        }

        /// <summary> Gets a <see cref="IDMPWorkflow" /> from the current session. </summary>
        /// <param name="dmpSession"> The session. </param>
        /// <returns> The <see cref="IDMPWorkflow" /> representing the current session. </returns>
        public static IDMPWorkflow ToDMPWorkflow(this IDMPSession dmpSession)
        {
            // Builds a fresh workflow holding only the id and name stored in the session. If no
            // workflow is selected, these are empty or null and the result does not describe a
            // real workflow.
            return new DMPWorkflow
            {
                Id = dmpSession.WorkflowId,
                Name = dmpSession.WorkflowName
            };
        }
    }
}
