using System;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.Types.GridSquareClustering;
using Rendario.Applications.Common.Algorithms.Clustering;
using Rendario.Applications.Common.Algorithms.Clustering.Centroids;
using Rendario.Applications.Common.Algorithms.Clustering.DistanceMeasures;
using Rendario.Applications.Common.Algorithms.Clustering.Normalization;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering
{
    /// <summary>
    /// Task to cluster the feature vectors of the gridsquares using the made settings
    /// </summary>
    public class ClusterGridsquaresTask : IClusterGridsquaresTask
    {

        private readonly IClusterer clusterer;
        private readonly INearestPointCalculator nearestPointCalculator;

        private static readonly LogMessage Log = new LogMessage(nameof(ClusterGridsquaresTask), typeof(ClusterGridsquaresTask));

        /// <summary>
        /// Gridsquares to cluster
        /// </summary>
        public IList<IGridSquareFeatureCalculated>? GridSquares { private get; set; }

        /// <summary>
        /// Result: The gridsquares with the assigned cluster
        /// </summary>
        public IList<IGridSquareClustered> ClusteredGridSquares { get; } = new List<IGridSquareClustered>();

        /// <summary>
        /// Result: Representative squares per cluster
        /// </summary>
        public IList<int> RepresentativeGridsquareIds { get; } = new List<int>();

        /// <summary>
        /// Creates the task. Parameters are mainly used for testing, so e.g. individual parameters would not need to be set in the real implementation
        /// </summary>
        /// <param name="clusterMethod">Cluster method to use. Default uses KMeans++ after a mean std normalization and squared euclidean distance</param>
        /// <param name="nearestCalculator">Nearest point calculator. Default uses squared median distances to identify the representative squares</param>
        public ClusterGridsquaresTask(IClusterer? clusterMethod = null,
            INearestPointCalculator? nearestCalculator = null)
        {
            var nrOfClusters = CategorizationSettings.GetNrOfClusters();
            var factory = new ClustererFactory<MeanStdevNormalizer, SquaredEuclideanDistance, MedianCentroidCalculator>();
            clusterer = clusterMethod ?? factory.GetKMeansPlusPlusClusterer((uint) nrOfClusters);
            nearestPointCalculator = nearestCalculator ?? factory.GetNearestPointCalculator();
        }

        /// <summary>
        /// Cluster the provided gridsquares
        /// </summary>
        public void Execute()
        {
            // A null input is a failure, unlike an empty list, which returns without touching
            // earlier results.
            if (GridSquares == null)
            {
                throw new TaskFailedException("No Gridsquares defined");
            }

            // Returns before the clear below, so results from a previous run stay in place for an
            // empty input.
            if (!GridSquares.Any())
            {
                return;
            }

            // Both results are cleared before clustering so that a failed run leaves no partial
            // leftovers from an earlier one.
            ClusteredGridSquares.Clear();
            RepresentativeGridsquareIds.Clear();

            //First extract the feature vectors, in the order of the gridsquares
            var featureVectors = GridSquares.Select(g => g.FeatureVector).ToList();

            try
            {
                //Run clustering
                var result = clusterer.Cluster(featureVectors);

                //Assign each node the cluster ID
                for (var i = 0; i < featureVectors.Count; i++)
                {
                    // Clusters holds one cluster index per input vector in input order, e.g.
                    // Clusters[3] is the cluster of GridSquares[3].
                    var cluster = result.Clusters[i];
                    var sq = new GridSquareClustered(GridSquares[i], cluster);
                    ClusteredGridSquares.Add(sq);
                }

                //now identify representative node per cluster
                foreach (int c in result.Clusters.Distinct())
                {
                    // NearestPointIndex indexes the same order, so it maps straight into
                    // ClusteredGridSquares.
                    var res = nearestPointCalculator.GetCentroidWithNearestPoint(result.InputValues, result.Clusters, c);
                    if (res != null)
                    {
                        var id = ClusteredGridSquares[res.NearestPointIndex].NodeId;
                        // The duplicate check keeps an id from being listed twice when one square
                        // is nearest for more than one cluster.
                        if (!RepresentativeGridsquareIds.Contains(id))
                        {
                            RepresentativeGridsquareIds.Add(id);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Developer2.Error("Clustering failed: " + ex.Message);
                // Any clustering error is rethrown as TaskFailedException, which the calling
                // pipeline logs as an expected subtask failure.
                throw new TaskFailedException("Could not cluster gridsquares", ex);
            }
        }
    }
}
