/*
 * Task contract that takes outlier grid squares and clustered inliers through write-only
 * properties. It exposes a combined clustered list as ClusteredAllGridSquares.
 */
using System.Collections.Generic;
using Applications.SciencesAppsShared.Types.GridSquareClustering;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering
{
    public interface IAssignOutliersToClusterTask : ITask
    {
        IList<IGridSquareFeatureCalculated> Outliers { set; }
        IList<IGridSquareClustered> ClusteredInliers { set; }

        IList<IGridSquareClustered> ClusteredAllGridSquares { get; }
    }
}
