/*
 * Acquisition lifecycle states numbered 0, 1 and 2, each member being the previous plus one.
 */
namespace Iom4AcquisitionRCW
{
public enum AcquisitionState: int
{
	AcquisitionState_NotReady = 0,
	AcquisitionState_Idle = AcquisitionState_NotReady + 1,
	AcquisitionState_Active = AcquisitionState_Idle + 1,
}
}
