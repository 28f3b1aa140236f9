/*
 * Contract that builds an IMeasureAtlasTransformationTask for a given IAtlas instance.
 */
using Applications.SciencesAppsShared.GridAtlas.Datamodel;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment
{
    public interface IAtlasAlignmentTaskFactory
    {
        IMeasureAtlasTransformationTask CreateMeasurementTask(IAtlas atlas);
    }
}
