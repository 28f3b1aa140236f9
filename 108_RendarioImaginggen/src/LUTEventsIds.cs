/*
 * Holds the dispatch ID, 1, of the OnLUTChanged event.
 */
namespace Rendario.Imaging.gen
{
#pragma warning disable 1591
    public enum LUTEventsIds
    {
        dispid_OnLUTChanged = 1
    }
#pragma warning restore 1591
}
