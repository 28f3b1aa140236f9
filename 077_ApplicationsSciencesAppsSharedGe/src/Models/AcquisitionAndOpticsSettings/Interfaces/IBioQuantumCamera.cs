namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces
{
    /// <summary>
    /// Common properties and methods for Bio Quantum camera model
    /// </summary>
    public interface IBioQuantumCamera : IFractionatingCamera
    {
        /// <summary>
        /// Gets a value indicating whether this instance is camera mode enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is camera mode enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsCameraModeEnabled { get; }
    }
}
