using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories
{
    /// <summary>
    ///  A factory for creation of Conditioning Task
    /// </summary>
    public interface IConditionPhasePlateTaskFactory
    {
        /// <summary>
        /// Gets the Activation the Phase plate preset's display name to report.
        /// </summary>
        string PresetNameToReport { get; }

        /// <summary>
        /// Creates a condition phase plate task.
        /// </summary>
        /// <returns>The condition phase plate task.</returns>
        ConditionPhasePlateTask CreateConditionPhasePlateTask(
            IPhasePlateConfigRepository phasePlateConfigRepository,
            IMicroscopeConfigRepository microscopeConfigRepository,
            string taskName);
    }
}
