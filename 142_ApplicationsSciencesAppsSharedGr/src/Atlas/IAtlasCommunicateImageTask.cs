/*
 * Task contract that accepts a map image and an optional count of acquired tiles, both write-only.
 */
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    public interface IAtlasCommunicateImageTask : ITask
    {
        MicroscopeImage MapImage { set; }
        int? NrOfTilesAcquired { set; }
    }
}
