using System.ComponentModel;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Behaviors
{
    /// <summary>
    /// Raises PropertyChanged so bound views can react when IsAvailable flips.
    /// </summary>
    public interface IOptionalAware : INotifyPropertyChanged
    {
        /// <summary>
        /// Sets whether some optional action is available
        /// </summary>
        bool IsAvailable { get; set; }
    }
}
