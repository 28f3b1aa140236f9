// Stands in for the maker's algorithms library: k-means with k-means++ seeding (fixed seed, so a
// run repeats) over the normalized vectors; centres are updated by the centroid calculator.
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.Common.Algorithms.Clustering.Centroids;
using Rendario.Applications.Common.Algorithms.Clustering.DistanceMeasures;
using Rendario.Applications.Common.Algorithms.Clustering.Normalization;

namespace Rendario.Applications.Common.Algorithms.Clustering
{
    public class KMeansPlusPlusClusterer : IClusterer
    {
        private const int MaxIterations = 100;
        private readonly uint numberOfClusters;
        private readonly IFeatureNormalizer normalizer;
        private readonly IDistanceMeasure distance;
        private readonly ICentroidCalculator centroidCalculator;

        public KMeansPlusPlusClusterer(uint numberOfClusters, IFeatureNormalizer normalizer, IDistanceMeasure distance, ICentroidCalculator centroidCalculator)
        {
            this.numberOfClusters = numberOfClusters;
            this.normalizer = normalizer;
            this.distance = distance;
            this.centroidCalculator = centroidCalculator;
        }

        public ClusteringResult Cluster(IList<double[]> featureVectors)
        {
            var points = normalizer.Normalize(featureVectors);
            int k = (int)Math.Min(numberOfClusters, (uint)points.Count);
            if (k == 0)
            {
                throw new ArgumentException("Nothing to cluster", nameof(featureVectors));
            }

            var random = new Random(0);
            var centres = new List<double[]> { points[random.Next(points.Count)] };
            while (centres.Count < k)
            {
                var weights = points.Select(p => centres.Min(c => distance.GetDistance(p, c))).ToArray();
                double total = weights.Sum();
                if (total <= 0)
                {
                    break;
                }
                double pick = random.NextDouble() * total;
                int index = 0;
                for (double sum = weights[0]; sum < pick && index < weights.Length - 1; sum += weights[++index]) { }
                centres.Add(points[index]);
            }

            var labels = new int[points.Count];
            for (int iteration = 0; iteration < MaxIterations; iteration++)
            {
                var newLabels = points.Select(p => Enumerable.Range(0, centres.Count).OrderBy(c => distance.GetDistance(p, centres[c])).First()).ToArray();
                bool changed = iteration == 0 || !newLabels.SequenceEqual(labels);
                labels = newLabels;
                if (!changed)
                {
                    break;
                }
                foreach (var centroid in centroidCalculator.CalculateCentroids(points, labels))
                {
                    centres[centroid.ClusterIndex] = centroid.Position;
                }
            }
            return new ClusteringResult(points, labels);
        }
    }
}
