/*
 * Task contract that takes an atlas through a write-only property and exposes the resulting ITile
 * as read-only.
 */
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment
{
    public interface IAtlasTileSelectionTask : ITask
    {
        IAtlas Atlas { set; }
        ITile Tile { get; }
    }
}
