namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models
{
    /// <summary>
    /// The states an auto-function task goes through; a run ends Completed, Stopped or Failed.
    /// </summary>
    public enum AutoFunctionTaskState
    {
        Idle,
        Running,
        Completed,
        Stopped,
        Failed
    }
}
