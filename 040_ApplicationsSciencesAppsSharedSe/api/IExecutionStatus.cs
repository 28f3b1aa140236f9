namespace Applications.SciencesAppsShared.Sequencer.Core
{
    /// <summary>
    /// The shared execution state of a running sequence.
    /// </summary>
    public interface IExecutionStatus
    {
        void SetState(ExecutionStatus executionStatus);
    }
}
