/*
 * Turns cropped grid squares into normalized feature vectors, leaving the per-square feature
 * calculation to subclasses. Execute first finds one intensity range over all squares and stores
 * it in MinIntensity and MaxIntensity, so every square is measured on the same scale. Vectors are
 * then computed in parallel, collected into GridSquaresWithFeatures, and normalized together as
 * one set so each feature is scaled relative to the whole batch.
 */
namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    using Rendario.Applications.Common.Algorithms;
    using Rendario.Applications.Common.Algorithms.Clustering.Normalization;
    using Applications.SciencesAppsShared.Types;
    using Applications.SciencesAppsShared.Types.GridSquareClustering;
    using Rendario.Applications.Common.Tasks;

    public abstract class CalculateFeatureTaskBase : ICalculateGridsquareFeaturesTask
    {
        public IList<IGridSquareCropped> GridSquares { private get; set; } 
            = new List<IGridSquareCropped>();
        
        private readonly IGridsquareHistogramTool histogramTool;
        
        protected readonly IStatistics Statistics;
        
        protected readonly int HistogramBins;

        private readonly IFeatureNormalizer normalizer;

        /// <summary>
        /// The bin count must lie between 1 and 65535; the normalizer and statistics helper fall
        /// back to defaults when null, and the histogram tool shares the same statistics instance.
        /// </summary>
        protected CalculateFeatureTaskBase(
            int bins, IFeatureNormalizer featureNormalizer = null, IStatistics stats = null)
        {
            if (bins < 1 || bins > 65535)
            {
                throw new ArgumentException("bins");
            }

            this.HistogramBins = bins;
            this.normalizer = featureNormalizer 
                              ?? new MeanStdevNormalizer();

            this.Statistics = stats ?? new Statistics();
            this.histogramTool = new GridsquareHistogramTool(this.Statistics);
        }
        
        public IList<IGridSquareFeatureCalculated> GridSquaresWithFeatures { get; } 
            = new List<IGridSquareFeatureCalculated>();
        
        /// <summary>
        /// Set once per Execute before any feature vector is computed, so subclasses can read it
        /// from CalculateFeatureVector.
        /// </summary>
        protected double MinIntensity { get; private set; }
        
        protected double MaxIntensity { get; private set; }

        public void Execute()
        {
            this.GridSquaresWithFeatures.Clear();

            if (!this.GridSquares.Any())
            {
                return;
            }
   
            // This must run before the parallel loop, which relies on the shared range.
            this.histogramTool.GetFullIntensityRange(this.GridSquares, out var min, out var max);
            this.MinIntensity = min;
            this.MaxIntensity = max;
            
            // A concurrent bag lets parallel workers add safely, but its enumeration order need
            // not match the input order, so GridSquaresWithFeatures is not in GridSquares order.
            var featuringSquares = new ConcurrentBag<IGridSquareFeatureCalculated>();
            this.GridSquares.SafeParallelForEach(gridSquare =>
                {
                    var featureVector = this.CalculateFeatureVector(gridSquare);
                    featuringSquares.Add(new GridSquareFeatureCalculated(gridSquare, featureVector));
                });
            
            foreach (var featuringSquare in featuringSquares)
            {
                this.GridSquaresWithFeatures.Add(featuringSquare);
            }
            
            var allFeatureVectors = this.GridSquaresWithFeatures.Select(g => g.FeatureVector).ToList();
            // Normalization spans all vectors at once; the results are written back by index,
            // which relies on the normalizer returning one vector per input in the same order.
            var allFeatureVectorsNormalized = this.normalizer.Normalize(allFeatureVectors);

            for (var i = 0; i < allFeatureVectorsNormalized.Count; i++)
            {
                var squareWithFeatures = this.GridSquaresWithFeatures[i];
                // Each entry is replaced with a new object that wraps the earlier one and carries
                // the normalized vector instead of the raw one.
                this.GridSquaresWithFeatures[i] =
                    new GridSquareFeatureCalculated(squareWithFeatures, allFeatureVectorsNormalized[i]);
            }
        }

        /// <summary>
        /// Called concurrently from several threads, so implementations must not write shared
        /// state; all vectors should have the same length and feature order.
        /// </summary>
        protected abstract double[] CalculateFeatureVector(IGridSquareCropped gridsquare);
    }
}
