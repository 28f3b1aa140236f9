using System.Collections.Generic;
using Applications.SciencesAppsShared.Types.GridSquareClustering;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering
{
    /// <summary>
    /// Splits cropped grid squares into intact and broken ones.
    /// </summary>
    public interface IRemoveBrokenGridsquaresTask : ITask
    {
        IList<IGridSquareCropped> GridSquares { set; }

        IList<IGridSquareCropped> GridSquaresIntact { get; }

        IList<IGridSquareCropped> GridSquaresBroken { get; }
    }
}
