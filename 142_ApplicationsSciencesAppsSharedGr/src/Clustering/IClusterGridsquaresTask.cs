using System.Collections.Generic;
using Applications.SciencesAppsShared.Types.GridSquareClustering;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering
{
    /// <summary>
    /// Clusters grid squares by their feature vectors and picks a representative square per cluster.
    /// </summary>
    public interface IClusterGridsquaresTask : ITask
    {
        IList<IGridSquareFeatureCalculated> GridSquares { set; }

        IList<IGridSquareClustered> ClusteredGridSquares { get; }

        IList<int> RepresentativeGridsquareIds { get; }
    }
}
