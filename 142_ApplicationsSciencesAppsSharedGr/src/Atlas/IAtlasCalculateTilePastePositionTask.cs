/*
 * Task contract that exposes a computed integer position at which a tile is pasted.
 */
using System.Drawing;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    public interface IAtlasCalculateTilePastePositionTask : ITask
    {
        Point TilePastePosition { get; }
    }
}
