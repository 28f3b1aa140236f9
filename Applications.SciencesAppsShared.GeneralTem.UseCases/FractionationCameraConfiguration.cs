namespace Applications.SciencesAppsShared.GeneralTem.UseCases
{
    /// <summary>
    /// The dose rate ranges below and above the optimal one of a camera, in counted and in linear mode.
    /// </summary>
    public class FractionationCameraConfiguration
    {
        public Range CountedModeBelowOptimalRange { get; set; }

        public Range CountedModeAboveOptimalRange { get; set; }

        public Range LinearModeBelowOptimalRange { get; set; }

        public Range LinearModeAboveOptimalRange { get; set; }
    }
}
