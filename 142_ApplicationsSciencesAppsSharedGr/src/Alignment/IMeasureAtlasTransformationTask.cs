/*
 * Task contract that takes an atlas through a write-only property. As results, it exposes an
 * alignment transformation and a reliability flag.
 */
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment
{
    public interface IMeasureAtlasTransformationTask : ITask
    {
        IAtlas Atlas { set; }
        IAlignmentTransformation AtlasTransformation { get; }

        bool IsReliable { get; }
    }
}
