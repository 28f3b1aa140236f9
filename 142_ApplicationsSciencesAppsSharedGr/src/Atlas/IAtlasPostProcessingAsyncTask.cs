using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    /// <summary>
    /// Runs the work after a tile acquisition (stage move to the next tile, pasting, quality evaluation), then hands the map on.
    /// </summary>
    public interface IAtlasPostProcessingAsyncTask : ITask
    {
    }
}
