using Rendario.Applications.NanoMineral.BasicTypes;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    /// <summary>
    /// A measured point and the image region it stands for.
    /// </summary>
    public class ClassifiedPixel
    {
        public ClassifiedPixel(IImageRegion representedRegion)
        {
            RepresentedRegion = representedRegion;
        }

        public IImageRegion RepresentedRegion { get; }
    }
}
