/*
 * Task contract that accepts an optional paste position on the map and exposes a tile rectangle.
 */
using System.Drawing;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    public interface IAtlasPasteTileInMapTask : ITask
    {
        Rectangle AtlasTilePosition { get; }
        Point? TilePastePositionOnMap { set; }
    }
}
