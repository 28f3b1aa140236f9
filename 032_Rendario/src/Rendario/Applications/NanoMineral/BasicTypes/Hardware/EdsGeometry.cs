namespace Rendario.Applications.NanoMineral.BasicTypes.Hardware
{
    public static class EdsGeometry
    {
        /// <summary>
        /// Take-off angle of the X-ray detector in degrees, used where the system reports none.
        /// </summary>
        public const double DefaultXrayDetectorAngleDegrees = 35.0;

        public static double GetXrayDetectorAngleBackup(string semType) => DefaultXrayDetectorAngleDegrees;
    }
}
