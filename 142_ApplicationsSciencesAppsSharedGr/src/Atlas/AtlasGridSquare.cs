namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    using Applications.SciencesAppsShared.GridAtlas.Datamodel;

    using Rendario.SharedObjects;

    /// <summary> Simple data structure to hold the 3 position descriptors for an atlas grid node. </summary>
    public struct AtlasGridSquare
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AtlasGridSquare"/> struct.
        /// </summary>
        /// <param name="nodePositionOnTile"> The position of the node on the tile (i.e. in the coordinate system of the acquired image). </param>
        /// <param name="nodePositionOnMap"> The position of the node on the atlas map image. </param>
        /// <param name="stagePosition"> The actual center/acquisition position of the grid square. </param>
        /// <param name="tileId"> The ID to uniquely identify the tile. </param>
        public AtlasGridSquare(NodePosition nodePositionOnTile, NodePosition nodePositionOnMap, StagePosition stagePosition, int tileId)
        {
            // The struct is immutable. The three positions are in different coordinate systems
            // (tile image, map image and stage), so they must not be mixed.
            this.NodePositionOnTile = nodePositionOnTile;
            this.NodePositionOnMap = nodePositionOnMap;
            this.StagePosition = stagePosition;
            this.TileId = tileId;
        }

        /// <summary>
        /// Gets the position of the node on the tile. I.e. in the coordinate system of the acquired image.
        /// </summary>
        public NodePosition NodePositionOnTile { get; }

        /// <summary>
        /// Gets the position node position on the atlas map image.
        /// </summary>
        public NodePosition NodePositionOnMap { get; }

        /// <summary>
        /// Gets the actual center/acquisition position of this grid square.
        /// </summary>
        public StagePosition StagePosition { get; }

        /// <summary>
        /// Gets the ID to uniquely identify the tile.
        /// </summary>
        public int TileId { get; }
    }
}
