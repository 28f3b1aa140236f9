namespace Applications.SciencesAppsShared.Calibrations.Datamodel
{
    /// <summary>
    /// The instrument's system configuration parameters that the applications calibrate, kept until saved.
    /// </summary>
    public interface ISystemConfigurationParameters
    {
        /// <summary>
        /// The optimized position, in micrometres.
        /// </summary>
        double OptimizedPosition { get; set; }

        void Save();
    }
}
