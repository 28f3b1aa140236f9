namespace Rendario.Applications.NanoMineral.BasicTypes.XrayAnalysis
{
    /// <summary>
    /// Common base for the elemental and mineral analysers, so both share one detector calibration
    /// and one SEM configuration.
    /// </summary>
    public interface IXrayAnalyser
    {
        /// <summary>
        /// The calibration maps channels to energies. Changing it invalidates previously calibrated
        /// references.
        /// </summary>
        IEdsSystemCalibration EdsXrayDetectorCalibration { get; set; }


        /// <summary>
        /// Supports having the SEM configuration in the analyzer to make sure
        /// references don't get assigned using const configurations.
        /// </summary>
        /// <value></value>
        ISemConfiguration SemConfiguration { get; }
    }
}
