namespace Applications.EpuD.UserInterface.ViewModels
{
    using System.ComponentModel;
    using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;

    /// <summary>
    ///     The stage tilt: the current one, and the one the user sets, checked against the stage's limits.
    /// </summary>
    public interface ITiltInputViewModel : INotifyDataErrorInfo, INotifyPropertyChanged
    {
        /// <summary>
        ///     The tilt, in degrees, to set the stage to.
        /// </summary>
        double TiltToBeSet { get; set; }

        /// <summary>
        ///     The stage's current tilt, in degrees.
        /// </summary>
        double CurrentTilt { get; set; }

        IRelayCommand SetCurrentTiltCommand { get; }
    }
}
