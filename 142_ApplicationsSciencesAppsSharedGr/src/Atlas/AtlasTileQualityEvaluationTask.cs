namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    using Applications.SciencesAppsShared.GridAtlas.Datamodel;
    using Applications.SciencesAppsShared.GridAtlas.Datamodel.Alignment;
    using Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment;

    using Rendario.Applications.Common.Tasks;
    using Rendario.SharedObjects;

    /// <summary> Provides processing of a single tile image and tile information to evaluate the tile quality. </summary>
    public class AtlasTileQualityEvaluationTask : IAtlasTileQualityEvaluationTask
    {
        private readonly MicroscopeImage _tileImage;

        private readonly ITile _tile;

        /// <summary> Initializes a new instance of the <see cref="AtlasTileQualityEvaluationTask" /> class with the image to process and the Atlas tile information. </summary>
        /// <param name="tileImage">Instance of the tile image to be evaluated with image processing.</param>
        /// <param name="tile">Instance of the Atlas tile information to be evaluated with image processing.</param>
        public AtlasTileQualityEvaluationTask(MicroscopeImage tileImage, ITile tile)
        {
            this._tileImage = tileImage;
            this._tile = tile;
        }

        /// <summary> Get the results of the Tile Quality and Evaluation image processing. </summary>
        public TileQualityInformation TileQualityInformation { get; private set; }

        /// <summary> Executes the image processing on the current tile. </summary>
        public void Execute()
        {
            if (this._tileImage == null)
            {
                // A null image means no acquisition took place. TileQualityInformation then stays
                // null.
                return; // No image was acquired due to tile exclusion. 
            }

            this.TileQualityInformation = new TileQualityInformation
            {
                Tile = this._tile,
                ImageStructureStrength = AlignmentImageEvaluationHelper.GetAverageLogMagnitude(this._tileImage.RawImage),
                DistanceFromStageCenter = AlignmentImageEvaluationHelper.DistanceFromStageCenter(this._tileImage.MicroscopeData.Stage.Position)
            };
        }
    }
}
