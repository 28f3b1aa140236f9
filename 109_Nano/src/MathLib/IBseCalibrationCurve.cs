/*
 * Declares a mapping of measured BSE readings to calibrated 8-bit and 16-bit values.
 */
namespace Nano.MathLib
{
    public interface IBseCalibrationCurve
    {
        byte GetCalibratedBse8Bit(byte measuredBse);
        ushort GetCalibratedBse16Bit(ushort measuredBse);
    }
}
