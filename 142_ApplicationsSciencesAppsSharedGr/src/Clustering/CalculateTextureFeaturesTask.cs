/*
 * Computes a texture feature vector for each grid square from a grey-level co-occurrence matrix
 * built over its masked pixels. The matrix uses the batch-wide intensity range and the base class
 * bin count, and the Haralick calculator is created with the same bin count so both agree on the
 * matrix size. The resulting vector has five entries: image area followed by four Haralick
 * measures.
 */
namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering
{
    using Rendario.Applications.Common.Algorithms;
    using Rendario.Applications.Common.Algorithms.Clustering.Normalization;
    using Rendario.Applications.Common.Algorithms.ImageFeatures;
    using Applications.SciencesAppsShared.Types.GridSquareClustering;

    public class CalculateTextureFeaturesTask : CalculateFeatureTaskBase
    {
        private readonly IHaralickFeatureCalculator haralickFeatureCalculator;
        private readonly IGreyLevelCoocurrenceMatrixBuilder greyLevelCoocurrenceMatrixBuilder;

        public CalculateTextureFeaturesTask(
            int bins, 
            IFeatureNormalizer normalizer = null, 
            IStatistics stats = null,
            IGreyLevelCoocurrenceMatrixBuilder glcmBuilder = null,
            IHaralickFeatureCalculator featureCalculator = null)
            : base(bins, normalizer, stats)
        {
            // A supplied calculator is used as given, so its bin setting must match the bin count
            // passed to the base class.
            this.haralickFeatureCalculator = featureCalculator 
                                             ?? new HaralickFeatureCalculator(this.HistogramBins);

            this.greyLevelCoocurrenceMatrixBuilder = glcmBuilder
                                                     ?? new GreyLevelCoocurrenceMatrixBuilder();
        }
        
        protected override double[] CalculateFeatureVector(IGridSquareCropped gridsquare)
        {
            // Using the shared MinIntensity and MaxIntensity rather than each image's own range
            // puts equal intensities in the same bin for every square.
            var glcm = 
                this.greyLevelCoocurrenceMatrixBuilder.BuildMaskedGlcm(
                    gridsquare.Image, gridsquare.Mask,
                    this.MinIntensity, this.MaxIntensity, this.HistogramBins);

            var textureFeatures = this.haralickFeatureCalculator.GetFeatureValues(glcm);

            // Area counts all pixels of the cropped image, not only the masked ones; for example a
            // 100 by 80 image gives 8000.
            var squareArea = gridsquare.Image.Size.Width * gridsquare.Image.Size.Height;
            // Entry order matters: normalization and distance work per position, so all vectors
            // must list the features in this order.
            var featureVector 
                = new[]
                {
                    squareArea, 
                    textureFeatures.Correlation,
                    textureFeatures.SumAverage,
                    textureFeatures.SumVariance,
                    textureFeatures.SumEntropy
                };

            return featureVector;
        }
    }
}
