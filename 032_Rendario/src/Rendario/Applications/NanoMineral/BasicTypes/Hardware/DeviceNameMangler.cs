namespace Rendario.Applications.NanoMineral.BasicTypes.Hardware
{
    /// <summary>
    /// Brings device names to the form stored with configurations: trimmed, with runs of white
    /// space as one space.
    /// </summary>
    public static class DeviceNameMangler
    {
        public static string GetSemName(string semType) => Normalise(semType);

        public static string GetXrayDetectorName(string xrayDetector) => Normalise(xrayDetector);

        private static string Normalise(string name)
        {
            if (name == null) return null;
            return string.Join(" ", name.Split(new char[0], System.StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
