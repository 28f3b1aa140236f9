// Stand-in for IRawImageProcessing of the outside Rendario image processing library: the groups of operations on raw images.
namespace Rendario.ImageProcessing.Interface.Raw
{
    public interface IRawImageProcessing
    {
        IContrastBrightness ContrastBrightness { get; }

        IConversions Conversions { get; }

        IFeatureAlignment FeatureAlignment { get; }
    }
}
