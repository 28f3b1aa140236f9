using System.Collections.Generic;
using Applications.SciencesAppsShared.Types.GridSquareClustering;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering
{
    /// <summary>
    /// Computes a normalized feature vector for each cropped grid square.
    /// </summary>
    public interface ICalculateGridsquareFeaturesTask : ITask
    {
        IList<IGridSquareCropped> GridSquares { set; }

        IList<IGridSquareFeatureCalculated> GridSquaresWithFeatures { get; }
    }
}
