// Stand-in for ImageBits of the outside Rendario image processing library: the grey-level bit depths of an image.
namespace Rendario.ImageProcessing.Interface.Raw.Enums
{
    public enum ImageBits
    {
        Eight = 8,
        Sixteen = 16
    }
}
