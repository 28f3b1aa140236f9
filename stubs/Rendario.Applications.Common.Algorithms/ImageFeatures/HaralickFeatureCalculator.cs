// Stands in for the maker's algorithms library: Haralick's correlation, sum average, sum variance and
// sum entropy of a normalized co-occurrence matrix of the given size.
using System;

namespace Rendario.Applications.Common.Algorithms.ImageFeatures
{
    public class HaralickFeatureCalculator : IHaralickFeatureCalculator
    {
        private readonly int bins;

        public HaralickFeatureCalculator(int bins)
        {
            this.bins = bins;
        }

        public HaralickFeatures GetFeatureValues(double[,] glcm)
        {
            if (glcm.GetLength(0) != bins || glcm.GetLength(1) != bins)
            {
                throw new ArgumentException($"The matrix must be {bins} x {bins}", nameof(glcm));
            }

            double mean = 0, variance = 0;
            var px = new double[bins];
            var pSum = new double[2 * bins - 1];
            for (int i = 0; i < bins; i++)
                for (int j = 0; j < bins; j++)
                {
                    px[i] += glcm[i, j];
                    pSum[i + j] += glcm[i, j];
                }
            for (int i = 0; i < bins; i++) mean += i * px[i];
            for (int i = 0; i < bins; i++) variance += (i - mean) * (i - mean) * px[i];

            double correlation = 0;
            for (int i = 0; i < bins; i++)
                for (int j = 0; j < bins; j++)
                    correlation += (i - mean) * (j - mean) * glcm[i, j];
            correlation = variance > 0 ? correlation / variance : 0;

            double sumAverage = 0, sumEntropy = 0, sumVariance = 0;
            for (int k = 0; k < pSum.Length; k++)
            {
                sumAverage += k * pSum[k];
                if (pSum[k] > 0) sumEntropy -= pSum[k] * Math.Log(pSum[k]);
            }
            for (int k = 0; k < pSum.Length; k++) sumVariance += (k - sumAverage) * (k - sumAverage) * pSum[k];

            return new HaralickFeatures { Correlation = correlation, SumAverage = sumAverage, SumVariance = sumVariance, SumEntropy = sumEntropy };
        }
    }
}
