using Rendario.Imaging;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering.CroppingHelpers
{
    /// <summary>
    /// Makes the mask of the grid square inside a cropped patch.
    /// </summary>
    public interface IGridsquareMaskGenerator
    {
        RawImage GenerateMask(RawImage croppedPatch, IGridsquareToBeCropped square, int scaleFactor);
    }
}
