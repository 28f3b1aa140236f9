/*
 * Task contract whose only declared member is the tile quality information it exposes as a
 * read-only result.
 */
using Applications.SciencesAppsShared.GridAtlas.Datamodel.Alignment;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    public interface IAtlasTileQualityEvaluationTask : ITask
    {
        TileQualityInformation TileQualityInformation { get; }
    }
}
