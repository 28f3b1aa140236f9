// Stands in for RawImageLayer of the image display library Rendario.Imaging.DisplayClient (a mixed-mode module that no part holds in full): an image layer of a display, which its callers only pass on.
namespace Rendario.Imaging.DisplayClient
{
    public class RawImageLayer
    {
    }
}
