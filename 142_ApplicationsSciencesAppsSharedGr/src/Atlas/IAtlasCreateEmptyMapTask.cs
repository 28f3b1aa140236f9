/*
 * Task contract that takes a tile image and optional input arguments, with a map image that can be
 * both set and read.
 */
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    public interface IAtlasCreateEmptyMapTask : ITask
    {
        MicroscopeImage TileImage { set; }
        MicroscopeImage MapImage { get; set; }
        AtlasCreateEmptyMapInputArgs? InputArgs { set; }
    }
}
