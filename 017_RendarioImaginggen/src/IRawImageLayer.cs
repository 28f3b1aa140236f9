/*
 * Holds the event dispatch ID and tracking-style values for raw image layers.
 */
namespace Rendario.Imaging.gen
{
    public enum RawImageLayerEventIds
    {
        /// <summary>
        /// Same value as the DispId on _IRawImageLayerEvents.OnImageChanged.
        /// </summary>
        dispid_OnImageChanged = 1,
    }

    public enum UpdateTrackingStyle
    {
        /// <summary>
        /// The values are implicit: None is 0, Outline is 1 and ScanLine is 2.
        /// </summary>
        UpdateTrackingStyle_None,
        UpdateTrackingStyle_Outline,
        UpdateTrackingStyle_ScanLine,
    }
}
