// Stands in for the maker's algorithms library: the sum of squared differences.
namespace Rendario.Applications.Common.Algorithms.Clustering.DistanceMeasures
{
    public class SquaredEuclideanDistance : IDistanceMeasure
    {
        public double GetDistance(double[] a, double[] b)
        {
            double sum = 0;
            for (int i = 0; i < a.Length; i++)
            {
                double d = a[i] - b[i];
                sum += d * d;
            }
            return sum;
        }
    }
}
