// Stand-in for AdornedBitmap of the outside Rendario imaging library: a GDI+ bitmap together with the metadata it was taken with.
namespace Rendario.Imaging
{
    public class AdornedBitmap
    {
    }
}
