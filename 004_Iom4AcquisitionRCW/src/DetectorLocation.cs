/*
 * Five detector positions, numbered 0 through 4 in declaration order, because each member adds one
 * to the previous.
 */
namespace Iom4AcquisitionRCW
{
public enum DetectorLocation: int
{
	DetectorLocation_Octagon = 0,
	DetectorLocation_WideAngle = DetectorLocation_Octagon + 1,
	DetectorLocation_FluorescentScreen = DetectorLocation_WideAngle + 1,
	DetectorLocation_BottomMounted = DetectorLocation_FluorescentScreen + 1,
	DetectorLocation_EnergyFilter = DetectorLocation_BottomMounted + 1,
}
}
