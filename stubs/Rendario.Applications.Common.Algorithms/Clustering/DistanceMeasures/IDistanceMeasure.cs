// Stands in for the maker's algorithms library: a distance between two feature vectors.
namespace Rendario.Applications.Common.Algorithms.Clustering.DistanceMeasures
{
    public interface IDistanceMeasure
    {
        double GetDistance(double[] a, double[] b);
    }
}
