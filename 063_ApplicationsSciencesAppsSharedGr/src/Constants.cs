namespace Applications.SciencesAppsShared.GridAtlas.BussinessLogic
{
    /// <summary>
    /// Static constant class
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// This message is used when Atlas Import fails because there is no sample on the stage
        /// </summary>
        public const string NoSampleOnStageMessage = "EPU could not import Atlas. There is no sample loaded on the stage.";

        /// <summary>
        /// This message is used when Atlas Import fails becasue the sample on the stage doesnt have an acquired Atlas
        /// </summary>
        public const string SampleOnStageWithoutAtlasMessage = "EPU could not import Atlas. The sample on stage does not have an acquired Atlas available.";

        /// <summary>
        /// This message is for when an EPULauncher session is desired but there is not an atlas acquired
        /// </summary>
        public const string NoAtlasAcquiredMessage = "EPU session needs an atlas to be acquired. Please acquire an atlas in the Atlas tab.";

        /// <summary>
        /// This message is to tell the user that the targets that were detected do not correspond to the current Sample
        /// </summary>
        public const string NoSampleMessage = "Unable to update Atlas data. Autoloader slot of the sample on the stage is unknown or no sample is loaded";

        /// <summary>
        /// Message for when an atlas mismatch occurs
        /// </summary>
        public const string AtlasMismatch = "The atlas in the current EPU session does not match the sample on the stage";
    }
}
