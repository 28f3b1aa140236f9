using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Datasets;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Workflows;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Activities
{
    /// <summary>
    /// Data record class for a set of references to the Data Management Platform (DMP) into its BusinessLogic items/services that represent
    /// the DMP state during an activity, or the acquisition init, run or end step.
    /// </summary>
    public class DMPActivityContextData
    {
        /// <summary>
        /// The DMP Acquisition Run ID identifying the current DMP Activity to be executed.
        /// Applications typically provide this ID.
        /// </summary>
        public string AcquisitionRunId { get; init; }
        /// <summary>
        /// A reference to the DMP's global instance of the DMP workflow: specifically, that owns the current DMP dataset.
        /// </summary>
        public IDMPWorkflow DMPWorkflow { get; init; }
        /// <summary>
        /// Reference to the DMP dataset that is associated wit hthie acquisition run & activity, and owned by the current DMP workflow.
        /// </summary>
        public IDMPDataset DMPDataset { get; init; }
        /// <summary>
        /// Reference to the BusinessLogic code that talks to the DMP server.
        /// </summary>
        public IDMPServiceAcquisitionRun DMPServiceAcquisitionRun { get; init; }
        /// <summary>
        /// Reference to the BusinessLogic code that services a DMP Activity: pasring of inputs/output metadata, gettign input data, executing the activity,
        /// and writing the output.
        /// </summary>
        public IDMPServiceActivity DMPServiceActivity { get; init; }
    }
}
