namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces
{
    /// <summary>
    /// The DMP entities an acquisition session works in, each by id and name.
    /// </summary>
    public interface IDMPSession
    {
        string ProjectId { get; set; }
        string ProjectName { get; set; }
        string ExperimentId { get; set; }
        string ExperimentName { get; set; }
        string WorkflowId { get; set; }
        string WorkflowName { get; set; }
        string WorkstepId { get; set; }
        string WorkstepName { get; set; }
        string DatasetId { get; set; }
        string DatasetName { get; set; }
        string AcquisitionRunId { get; set; }
    }
}
