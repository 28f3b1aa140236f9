/*
 * Calibration lifecycle states numbered 0, 1 and 2, each member being the previous plus one.
 */
namespace Iom4AcquisitionRCW
{
public enum CalibrationState: int
{
	CalibrationState_NotReady = 0,
	CalibrationState_Idle = CalibrationState_NotReady + 1,
	CalibrationState_Active = CalibrationState_Idle + 1,
}
}
