/*
 * Readout area fractions from full down to an eighth, numbered 0 through 3.
 */
namespace Iom4AcquisitionRCW
{
public enum FixedReadoutArea: int
{
	FixedReadoutArea_Full = 0,
	FixedReadoutArea_Half = FixedReadoutArea_Full + 1,
	FixedReadoutArea_Quarter = FixedReadoutArea_Half + 1,
	FixedReadoutArea_Eighth = FixedReadoutArea_Quarter + 1,
}
}
