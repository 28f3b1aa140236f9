// Stand-in for RawImageEncoding of the outside Rendario image processing library: the pixel encoding a recoded image gets; the callers use several names for grey integer pixels.
namespace Rendario.ImageProcessing.Interface.Raw.Enums
{
    public enum RawImageEncoding
    {
        Integer,
        Raw = Integer,
        eMonochrome = Integer,
        Encoding_default = Integer
    }
}
