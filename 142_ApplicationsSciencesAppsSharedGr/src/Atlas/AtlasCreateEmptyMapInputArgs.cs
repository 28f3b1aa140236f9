/*
 * Map centre, map size, shrink factor and planned tile count consumed by AtlasCreateEmptyMapTask.
 */
using Rendario.SharedObjects;
using System.Drawing;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    public struct AtlasCreateEmptyMapInputArgs
    {
        public StagePosition MapCenter { get; set; }
        public Size MapSize { get; set; }
        public float ShrinkFactor { get; set; }
        public int NrOfTilesPlanned { get; set; }
    }
}
