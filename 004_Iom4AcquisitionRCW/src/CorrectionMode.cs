/*
 * Correction modes numbered 0, 1 and 2 in declaration order.
 */
namespace Iom4AcquisitionRCW
{
public enum CorrectionMode: int
{
	CorrectionMode_None = 0,
	CorrectionMode_Dark = CorrectionMode_None + 1,
	CorrectionMode_DarkAndGain = CorrectionMode_Dark + 1,
}
}
