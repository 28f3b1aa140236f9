namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    using System.Drawing;

    /// <summary> Simple wrapper for some of the calculated Atlas dimensions. </summary>
    public class AtlasDimensions
    {
        /// <summary>
        /// Holds the values computed by AtlasDimensionsCalculator. Nothing here is validated or
        /// recomputed, so the caller must pass a consistent set.
        /// </summary>
        public AtlasDimensions(
            AtlasDimensionsRequirements input,
            SizeF tilePixelSize,
            SizeF tileFov,
            Size numberOfTiles,
            SizeF overlapInPixels,
            float shrinkFactor,
            SizeF mapFov,
            Size mapSize,
            Size tileSetSizeInPixels)
        {
            this.Input = input;
            this.TilePixelSize = tilePixelSize;
            this.TileFov = tileFov;
            this.NumberOfTiles = numberOfTiles;
            // Despite its name, the calculator passes the overlap already converted to readout
            // pixels here, not a fraction.
            this.OverlapInPixels = overlapInPixels;
            // This is the ratio of the full tile set size to the map size. It is 1 when no
            // shrinking was needed, and never less than 1 when the map was clamped.
            this.ShrinkFactor = shrinkFactor;
            this.MapFov = mapFov;
            this.MapSize = mapSize;
            // This is the unshrunk size. MapSize equals it when the tile set fits inside the
            // maximum map size.
            this.TileSetSizeInPixels = tileSetSizeInPixels;
        }

        /// <summary>
        /// Gets the requirements.
        /// </summary>
        public AtlasDimensionsRequirements Input { get; }

        /// <summary> Gets the size of one atlas tile in pixels. </summary>
        public SizeF TilePixelSize { get; }

        /// <summary> Gets the field of view of a single atlas tile image in um. </summary>
        public SizeF TileFov { get; }

        /// <summary> Gets the number of tiles needed to provide full atlas coverage. </summary>
        public Size NumberOfTiles { get; }

        /// <summary> Gets the overlap each tile should have with its neighbors. </summary>
        public SizeF OverlapInPixels { get; }

        /// <summary> Gets the shrink factor to apply to each tile when pasting it on the final atlas map. </summary>
        public float ShrinkFactor { get; }

        /// <summary> Gets the field of view of the atlas map image (excluding overlap) in um. </summary>
        public SizeF MapFov { get; }

        /// <summary> Gets the size of the final atlas map image. </summary>
        public Size MapSize { get; }

        /// <summary> Gets the size of the full size (unshrunk) atlas map tile set in pixels. </summary>
        public Size TileSetSizeInPixels { get; }
    }
}
