using System.Collections.Generic;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.Types.GridSquareClustering;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering
{
    /// <summary>
    /// Sorts the grid squares of an atlas into categories.
    /// </summary>
    public interface ICategorizeGridsquaresTask : ITask
    {
        IAtlas Atlas { set; }

        IList<IGridSquareClustered> ClusteredGridSquares { get; }

        Task ExecuteAsync();
    }
}
