// Stand-in for the outside Rendario image processing library's raw image processing, over the RIPL stand-in of Rendario.Imaging.
namespace Rendario.ImageProcessing.Interface.Raw
{
    internal class RawImageProcessing : IRawImageProcessing
    {
        public IContrastBrightness ContrastBrightness { get; } = new ContrastBrightness();

        public IConversions Conversions { get; } = new Conversions();

        public IFeatureAlignment FeatureAlignment { get; } = new FeatureAlignment();
    }
}
