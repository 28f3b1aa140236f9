// Stand-in for AcquisitionUnit of the outside Rendario.Common.Metadata library: what one acquired value stands for.
namespace Rendario.Common.Metadata
{
    public enum AcquisitionUnit
    {
        Pixel,
        Image
    }
}
