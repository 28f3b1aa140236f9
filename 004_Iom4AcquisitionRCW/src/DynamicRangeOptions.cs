/*
 * Dynamic range choices numbered 0, 1 and 2 in declaration order.
 */
namespace Iom4AcquisitionRCW
{
public enum DynamicRangeOptions: int
{
	DynamicRangeOptions_Low = 0,
	DynamicRangeOptions_Normal = DynamicRangeOptions_Low + 1,
	DynamicRangeOptions_High = DynamicRangeOptions_Normal + 1,
}
}
