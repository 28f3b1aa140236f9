namespace JalsaFen.VallaRex
{
    public static class Constants
    {
        /// <summary>
        /// The originator that VallaRex's log messages carry.
        /// </summary>
        public const string LogOriginator = "JalsaFen.VallaRex";

        /// <summary>
        /// The commercial name of the Falcon C camera.
        /// </summary>
        public const string CommercialNameFalconC = "Falcon C";
    }
}
