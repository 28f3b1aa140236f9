using System.Windows.Controls;

namespace Applications.SciencesAppsShared.InfrastructureWpf.UITestAutomation
{
    /// <summary>
    /// Base of the views that stand as one task in a tab's task list.
    /// </summary>
    public class TaskItemViewBase : UserControl
    {
    }
}
