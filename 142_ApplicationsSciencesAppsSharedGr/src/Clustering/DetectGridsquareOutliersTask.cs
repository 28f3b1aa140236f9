/*
 * Splits feature-calculated gridsquares into inliers and outliers with a k-nearest-neighbour
 * indegree test. Execute builds a symmetric distance matrix over the feature vectors and counts,
 * for each square, how many others have it within their K nearest. Squares whose count is at most
 * the threshold T become outliers. With K or fewer squares the test is skipped and all are
 * inliers, and if outliers would outnumber inliers every square counts as an inlier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.Types.GridSquareClustering;
using Rendario.Applications.Common.Algorithms.Clustering.DistanceMeasures;
using Rendario.Applications.Common.Logging;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering
{
    public class DetectGridsquareOutliersTask : IDetectGridsquareOutliersTask
    {
        private static readonly LogMessage Log = new LogMessage("DetectGridsquareOutliersTask", typeof(DetectGridsquareOutliersTask));
        private readonly IDistanceMeasure distanceMeasure;

        /// <summary>
        /// Must be set before Execute; matrix indices follow this list's order, so outlier indices
        /// map back to squares by position.
        /// </summary>
        public IList<IGridSquareFeatureCalculated> GridSquares { private get; set; }
        public IList<IGridSquareFeatureCalculated> Outliers { get; } = new List<IGridSquareFeatureCalculated>();
        public IList<IGridSquareFeatureCalculated> Inliers { get; } = new List<IGridSquareFeatureCalculated>();

        public DetectGridsquareOutliersTask(IDistanceMeasure distance = null)
        {
            distanceMeasure = distance ?? new SquaredEuclideanDistance();
        }

        public void Execute()
        {
            Outliers.Clear();
            Inliers.Clear();

            // At least K+1 squares are required because GetIndegrees reads the K-th nearest of the
            // other squares; null input leaves both lists empty.
            if (GridSquares == null || GridSquares.Count <= CategorizationSettings.OutlierK())
            {
                Log.Developer2.Information(string.Format("Skipping outlier detection, only {0} squares available", GridSquares?.Count));
                foreach (var g in GridSquares ?? new List<IGridSquareFeatureCalculated>())
                {
                    Inliers.Add(g);
                }
                return;
            }

            var outlierGridSquaresMasksIndices = FindOutliers();

            for (var i = 0; i < GridSquares.Count; i++)
            {
                if (outlierGridSquaresMasksIndices.Contains(i))
                {
                    Outliers.Add(GridSquares[i]);
                    continue;
                }

                Inliers.Add(GridSquares[i]);
            }

            CheckOutput();
        }

        private IList<int> FindOutliers()
        {
            var pointsList = GridSquares.Select(g => g.FeatureVector).ToArray();
            var distanceMatrix = GetDistanceMatrix(pointsList);
            var indegrees = GetIndegrees(distanceMatrix);
            return ApplyThreshold(indegrees);
        }

        /// <summary>
        /// Squares whose indegree is at most T are outliers: they fall within the nearest-neighbour
        /// radius of few or no other squares.
        /// </summary>
        private List<int> ApplyThreshold(int[] indegrees)
        {
            var t = CategorizationSettings.OutlierT();
            var result = new List<int>();
            for (var i = 0; i < indegrees.Length; i++)
            {
                if (indegrees[i] <= t)
                {
                    result.Add(i);
                }
            }

            return result;
        }

        /// <summary>
        /// Only the lower triangle is computed and mirrored, so there are n(n-1)/2 distance calls;
        /// the diagonal stays 0 and is never read.
        /// </summary>
        private double[,] GetDistanceMatrix(double[][] pointsList)
        {
            var count = pointsList.Length;
            var matrix = new double[count, count];

            for (var i = 0; i < count; i++)
            {
                for (var j = 0; j < i; j++)
                {
                    var distance = distanceMeasure.GetDistance(pointsList[i], pointsList[j]);
                    matrix[i, j] = distance;
                    matrix[j, i] = distance;
                }
            }

            return matrix;
        }

        /// <summary>
        /// For each square g, the distance to its K-th nearest other square sets a radius, and
        /// every other square within that radius gains one indegree. Ties at the radius all count,
        /// so one pass can add more than K. Example: K = 2 and distances of 1, 3, 3 and 5 from g
        /// give radius 3, so three squares gain one.
        /// </summary>
        private int[] GetIndegrees(double[,] distanceMatrix)
        {
            var neighbours = CategorizationSettings.OutlierK();
            var count = distanceMatrix.GetLength(0);
            var result = new int[count];

            for (var g = 0; g < count; g++)
            {
                var allNeighboursFromG = Enumerable.Range(0, count)
                    .Where(j => j != g)
                    .Select(j => new {Distance = distanceMatrix[g, j], Index = j}).ToArray();

                var orderedNeighboursFromG = allNeighboursFromG.OrderBy(n => n.Distance).ToArray();

                var maxNeighbourDistance = orderedNeighboursFromG[neighbours - 1].Distance;
                foreach (var neighbour in allNeighboursFromG)
                {
                    if (neighbour.Distance <= maxNeighbourDistance)
                    {
                        result[neighbour.Index]++;
                    }
                }
            }

            return result;
        }

        private void CheckOutput()
        {
            // Equal counts keep the split; only a strict majority of outliers resets it.
            if (Outliers.Count > Inliers.Count)
            {
                foreach (var square in Outliers)
                {
                    Inliers.Add(square);
                }
                Outliers.Clear();
            }
        }
    }
}
