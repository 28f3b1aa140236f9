namespace Rendario.Applications.NanoMineral.BasicTypes.Models.BseCalibration
{
    /// <summary>
    /// A BSE level measured on a standard and the level the standard is known to have, both in
    /// percent (0-100).
    /// </summary>
    public interface IBseCalibrationEntry
    {
        double MeasuredBsePercent { get; }
        double CalibratedBsePercent { get; }
    }
}
