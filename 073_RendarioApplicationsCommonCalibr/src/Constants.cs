namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Calibration access Constants.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Log originator
        /// </summary>
        public const string LogOriginator = "JalsaFenCommon.OMP";

        /// <summary>
        /// CalGetter process name
        /// </summary>
        public const string CalGetterProcessName = "calgetter.exe";
        /// <summary>
        /// The process name without ".exe", in the form that process-name lookups expect.
        /// </summary>
        public const string CalGetterProcessNameWithoutExtension = "calgetter";
    }
}
