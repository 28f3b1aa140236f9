// Stand-in for FilterTypeValues of the outside Rendario.Common.Metadata library: the names of the frame filters an image was made with.
namespace Rendario.Common.Metadata
{
    public static class FilterTypeValues
    {
        public const string Integrate = "Integrate";

        public const string DriftCorrectedFrameIntegration = "DriftCorrectedFrameIntegration";
    }
}
