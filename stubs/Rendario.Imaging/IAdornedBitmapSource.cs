// Stand-in for IAdornedBitmapSource of the outside Rendario imaging library: a displayable bitmap together with the metadata it was taken with.
namespace Rendario.Imaging
{
    public interface IAdornedBitmapSource
    {
    }
}
