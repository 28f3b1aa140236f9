using System.Collections.Generic;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.Types.GridSquareClustering;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering
{
    /// <summary>
    /// Crops the grid squares of an atlas out of its tile images.
    /// </summary>
    public interface ICropGridsquaresTask : ITask
    {
        IAtlas Atlas { set; }

        IList<IGridSquareCropped> Gridsquares { get; }
    }
}
