/*
 * External control off or on, numbered 0 and 1.
 */
namespace Iom4AcquisitionRCW
{
public enum ExternalControlState: int
{
	ExternalControlState_Disabled = 0,
	ExternalControlState_Enabled = ExternalControlState_Disabled + 1,
}
}
