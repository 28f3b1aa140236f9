using System.Collections.Generic;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto
{
    /// <summary>
    /// The atlas acquisition choices the service offers: the start positions and the number of tiles.
    /// </summary>
    public class AcquisitionOptions
    {
        public IList<AtlasStartPosition> StartPositions { get; set; } = new List<AtlasStartPosition>();

        public int? NumberOfTiles { get; set; }
    }
}
