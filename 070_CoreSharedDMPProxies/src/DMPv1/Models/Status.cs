/*
 * Progress states for steps and datasets; each Description attribute holds the display text, and
 * NotStarted is the default zero value.
 */
using System.ComponentModel;

namespace Core.Shared.DMPProxies.DMPv1.Models
{
    public enum Status
    {
        [Description("Not started")] NotStarted,
        [Description("In progress")] InProgress,
        [Description("Suspended")] Suspended,
        [Description("Warning")] Warning,
        [Description("Completed")] Completed
    }
}
