/*
 * Preview progress states numbered 0, 1 and 2 in declaration order.
 */
namespace Iom4AcquisitionRCW
{
public enum DoseFractionPreviewState: int
{
	DoseFractionPreview_Waiting = 0,
	DoseFractionPreview_Previewing = DoseFractionPreview_Waiting + 1,
	DoseFractionPreview_Completed = DoseFractionPreview_Previewing + 1,
}
}
