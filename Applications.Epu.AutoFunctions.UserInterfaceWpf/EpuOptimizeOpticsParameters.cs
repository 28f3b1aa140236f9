using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizeOptics;

namespace Applications.Epu.AutoFunctions.UserInterfaceWpf
{
    /// <summary>
    /// EPU's presets for the optics optimization: the data acquisition preset (the anchor preset of the program's
    /// microscope settings) and the hole/eucentric preset that the tool readiness names.
    /// </summary>
    public class EpuOptimizeOpticsParameters : IOptimizeOpticsParameters
    {
        public string AcquisitionPresetName => "Data Acquisition";

        public string HolePresetName => "Hole/Eucentric";
    }
}
