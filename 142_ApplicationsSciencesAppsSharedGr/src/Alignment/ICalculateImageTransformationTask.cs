/*
 * Task contract for comparing two microscope images. Callers set the reference and transformed
 * images through write-only properties, along with optics, acquisition and a
 * rotation-induced-translation flag. The transformation and a reliability flag are then read back.
 */
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment
{
    public interface ICalculateImageTransformationTask : ITask
    {
        IAlignmentTransformation AtlasTransformation { get; }
        bool IsReliable { get; }
        bool IgnoreRotationInducedTranslation { set; }

        MicroscopeImage ReferenceImage { set; }
        MicroscopeImage TransformedImage { set; }
        Optics Optics { get; set; }
        Acquisition Acquisition { get; set; }
    }
}
