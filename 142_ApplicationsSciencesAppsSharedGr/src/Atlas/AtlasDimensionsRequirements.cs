namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    using System.Drawing;

    /// <summary> Simple wrapper for some of the atlas parameters the user can specify. </summary>
    public class AtlasDimensionsRequirements
    {
        /// <summary>
        /// The overlap and loss fractions are fixed here rather than supplied. They lie between 0
        /// and 1, as the calculator's formulas require.
        /// </summary>
        public AtlasDimensionsRequirements(
            string cameraName,
            Size readoutSize,
            Point binning,
            Size maxMapSizeInPixels,
            Size? gridSize,
            int? totalNumberOfTiles,
            SizeF stageFov)
        {
            this.CameraName = cameraName;
            this.ReadoutSize = readoutSize;
            this.Binning = binning;
            this.MaxMapSizeInPixels = maxMapSizeInPixels;
            // GridSize takes precedence over TotalNumberOfTiles when both are set. If neither is
            // set, the coverage-based count is used.
            this.GridSize = gridSize;
            this.TotalNumberOfTiles = totalNumberOfTiles;
            this.StageFov = stageFov;
            // With an overlap of 1, the step divisor in the tile-count formula would be zero.
            this.MinimumOverlapFraction = new SizeF(0.05f, 0.05f);
            this.MaximumMapLossFraction = new SizeF(0.15f, 0.15f);
        }

        /// <summary>
        /// Gets the Stage Fov.
        /// </summary>
        public SizeF StageFov { get; }

        /// <summary>
        /// Gets the camera name.
        /// </summary>
        public string CameraName { get; }

        /// <summary>
        /// Gets the readout size.
        /// </summary>
        public Size ReadoutSize { get; }

        /// <summary>
        /// Gets the binning.
        /// </summary>
        public Point Binning { get; }

        /// <summary>
        /// Gets the maximum pixel size for the resulting Atlas map.
        /// </summary>
        public Size MaxMapSizeInPixels { get; }

        /// <summary>
        /// Gets the grid size if specified by the user.
        /// </summary>
        public Size? GridSize { get; }

        /// <summary>
        /// Gets the total number of tiles if no grid size was specified by the user.
        /// </summary>
        public int? TotalNumberOfTiles { get; }

        /// <summary>
        /// Gets the minimum overlap fraction.
        /// </summary>
        public SizeF MinimumOverlapFraction { get; }

        /// <summary>
        /// Gets the maximum allowed loss fraction.
        /// </summary>
        public SizeF MaximumMapLossFraction { get; }
    }
}
