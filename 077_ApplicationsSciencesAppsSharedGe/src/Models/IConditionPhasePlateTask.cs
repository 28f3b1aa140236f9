using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    /// <summary>
    /// Input to Condition Phase Plate.
    /// </summary>
    public interface IConditionPhasePlateTask
    {
        /// <summary>
        /// Gets or sets the condition time in seconds.
        /// </summary>
        int ConditionTimeInSeconds { get; set; }

        /// <summary>
        /// Gets or sets the parameters for condition.
        /// </summary>
        Optics OpticsForConditioning { get; set; }

        /// <summary>
        /// Gets or sets the phase plate preset's display name.
        /// </summary>
        string TaskName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether condition with accelerate condition.
        /// </summary>
        bool IsAccelerateEnabled { get; set; }
    }
}
