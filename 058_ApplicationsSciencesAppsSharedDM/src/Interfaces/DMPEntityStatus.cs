using System.ComponentModel;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces
{
    /// <summary>
    /// The state of a workstep or dataset as the user interface shows it.
    /// </summary>
    public enum DMPEntityStatus
    {
        [Description("Not started")] NotStarted,
        [Description("In progress")] InProgress,
        [Description("Suspended")] Suspended,
        [Description("Warning")] Warning,
        [Description("Completed")] Completed,
        [Description("Unknown")] Unknown,
        [Description("None")] None,
        [Description("Pending")] Pending,
        [Description("Failed")] Failed
    }
}
