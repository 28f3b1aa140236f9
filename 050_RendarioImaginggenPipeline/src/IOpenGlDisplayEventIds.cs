/*
 * Names the dispatch id of the display's one event; being the first member, its value is 0, which
 * matches DispId(0) on OnImageDataChanged.
 */
namespace Rendario.Imaging.gen.Pipeline
{
    public enum IOpenGlDisplayEventIds
    {
        dispid_IOpenGlDisplayEvents_OnImageDataChanged
    }
}
