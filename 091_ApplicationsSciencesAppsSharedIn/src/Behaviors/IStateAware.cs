using System.ComponentModel;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Behaviors
{
    /// <summary>
    /// All three flags are settable and observable, so bindings can track running, enabled and
    /// background state separately.
    /// </summary>
    public interface IStateAware : INotifyPropertyChanged
    {
        /// <summary>
        /// Sets whether an action is running
        /// </summary>
        bool IsRunning { get; set; }

        /// <summary>
        /// Sets whether something is enabled or not
        /// </summary>
        bool IsEnabled { get; set; }

        /// <summary>
        /// Sets if action is running in the background
        /// </summary>
        bool IsRunningInBackground { get; set; }
    }
}
