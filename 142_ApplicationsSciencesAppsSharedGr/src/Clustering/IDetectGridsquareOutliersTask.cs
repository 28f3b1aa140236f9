using System.Collections.Generic;
using Applications.SciencesAppsShared.Types.GridSquareClustering;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering
{
    /// <summary>
    /// Splits grid squares with features into inliers and outliers.
    /// </summary>
    public interface IDetectGridsquareOutliersTask : ITask
    {
        IList<IGridSquareFeatureCalculated> GridSquares { set; }

        IList<IGridSquareFeatureCalculated> Outliers { get; }

        IList<IGridSquareFeatureCalculated> Inliers { get; }
    }
}
