/*
 * Assigns each outlier grid square to the cluster whose centroid lies nearest in feature space,
 * producing one combined list of clustered squares. Centroids are computed from the inliers'
 * feature vectors and cluster labels using the factory's centroid calculator, then each outlier is
 * matched with the factory's nearest-point calculator. Callers set Outliers and ClusteredInliers,
 * call Execute, and read ClusteredAllGridSquares, which holds inliers first, then outliers in
 * their input order.
 */
namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering
{
    using System.Collections.Generic;
    using System.Linq;

    using Rendario.Applications.Common.Algorithms.Clustering;
    using Rendario.Applications.Common.Algorithms.Clustering.Centroids;
    using Rendario.Applications.Common.Algorithms.Clustering.DistanceMeasures;
    using Rendario.Applications.Common.Algorithms.Clustering.Normalization;
    using Applications.SciencesAppsShared.Types.GridSquareClustering;
    using Rendario.Applications.Common.Tasks;

    public class AssignOutliersToClusterTask : IAssignOutliersToClusterTask
    {
        private readonly ICentroidCalculator centroidCalculator;

        private readonly INearestPointCalculator nearestPointCalculator;

        /// <summary>
        /// Write-only from outside; the feature vectors are compared directly against inlier
        /// centroids with no normalization here, so they must be in the same feature space as the
        /// inliers.
        /// </summary>
        public IList<IGridSquareFeatureCalculated> Outliers { private get; set; }

        public IList<IGridSquareClustered> ClusteredInliers { private get; set; }

        /// <summary>
        /// With no factory given, a default is built from the mean/stdev normalizer, squared
        /// Euclidean distance and median centroid types; both calculators come from the same
        /// factory.
        /// </summary>
        public AssignOutliersToClusterTask(IClustererFactory factory = null)
        {
            factory = factory ?? new ClustererFactory<MeanStdevNormalizer, SquaredEuclideanDistance, MedianCentroidCalculator>();
            this.centroidCalculator = factory.GetCentroidCalculator();
            this.nearestPointCalculator = factory.GetNearestPointCalculator();
        }

        /// <summary>
        /// Reused across runs: Execute clears it first, so references held by callers see the new
        /// contents.
        /// </summary>
        public IList<IGridSquareClustered> ClusteredAllGridSquares { get; } 
            = new List<IGridSquareClustered>();
        
        public void Execute()
        {
            this.ClusteredAllGridSquares.Clear();

            // With no inliers there are no centroids to match against, so the result stays empty
            // and outliers are not added either.
            if (this.ClusteredInliers == null || !this.ClusteredInliers.Any())
            {
                return;
            }

            foreach (var clusteredInlier in this.ClusteredInliers)
            {
                this.ClusteredAllGridSquares.Add(clusteredInlier);
            }

            if (this.Outliers == null || !this.Outliers.Any())
            {
                return;
            }

            var normalizedInliers = this.ClusteredInliers.Select(g => g.FeatureVector).ToList();
            // Labels are taken in the same order as the vectors, so index i of each list refers to
            // the same inlier.
            var clusterLabels = this.ClusteredInliers.Select(g => g.ClusterIndex).ToArray();
            
            var centroids = 
                this.centroidCalculator.CalculateCentroids(normalizedInliers, clusterLabels)
                    ?.ToArray();

            foreach (var outlier in this.Outliers)
            {
                var matchingCentroid = 
                    this.nearestPointCalculator.GetNearestClusterCentroid(centroids, outlier.FeatureVector);

                // The outlier keeps its own feature data and only takes the cluster index of the
                // matched centroid.
                var assignedOutlier = new GridSquareClustered(outlier, matchingCentroid.ClusterIndex);
                this.ClusteredAllGridSquares.Add(assignedOutlier);
            }
        }
    }
}
