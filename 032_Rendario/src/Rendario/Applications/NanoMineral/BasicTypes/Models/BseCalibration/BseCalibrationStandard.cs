namespace Rendario.Applications.NanoMineral.BasicTypes.Models.BseCalibration
{
    /// <summary>
    /// A reference material with its known BSE level in percent.
    /// </summary>
    public class BseCalibrationStandard
    {
        public BseCalibrationStandard(string name, double calibratedBsePercent)
        {
            Name = name;
            CalibratedBsePercent = calibratedBsePercent;
        }

        public string Name { get; }
        public double CalibratedBsePercent { get; }
    }
}
