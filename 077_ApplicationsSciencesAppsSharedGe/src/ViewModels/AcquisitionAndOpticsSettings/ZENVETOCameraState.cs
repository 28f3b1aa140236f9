namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    /// <summary>
    /// Fixed sets of the camera options the user may edit. The constructor is private, so only
    /// these shared instances exist.
    /// </summary>
    public class ZENVETOCameraState
    {
        /// <summary>
        /// All parameters edited by the user manually
        /// </summary>
        public static ZENVETOCameraState AllOptionsEnabled = new ZENVETOCameraState(true, true, true, true);

        /// <summary>
        /// The parameters shown in the standard acquire case (Mode, Align, Exposure Time)
        /// </summary>
        public static ZENVETOCameraState ModeAlignExposureTimeOptionsEnabled = new ZENVETOCameraState(true, false, true, false);

        /// <summary>
        /// Only exposure time in the standard acquire case.
        /// </summary>
        public static ZENVETOCameraState OnlyExposureTimeOptionsEnabled = new ZENVETOCameraState(false, false, false, false);

        public bool ModeEnabled { get; }
        public bool FractionsEnabled { get; }
        public bool AlignEnabled { get; }
        public bool NumberOfFractionsEnabled { get; }

        private ZENVETOCameraState(bool modeEnabled, bool fractionsEnabled, bool alignEnabled, bool numberOfFractionsEnabled)
        {
            ModeEnabled = modeEnabled;
            FractionsEnabled = fractionsEnabled;
            AlignEnabled = alignEnabled;
            NumberOfFractionsEnabled = numberOfFractionsEnabled;
        }
    }
}
