// Added: the copy of an alignment transformation that a batch position keeps, written from
// UpdateBatchPositionsFileAfterRefinementActivity: later changes of the live transformation leave it as it is.
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Types.Extensions
{
    public static class AlignmentTransformationExtensions
    {
        public static IAlignmentTransformation Clone(this IAlignmentTransformation transformation) =>
            new AlignmentTransformation(transformation.Rotation, transformation.Translation,
                transformation.Optics == null ? null : new Optics(transformation.Optics),
                transformation.Acquisition == null ? null : new Acquisition(transformation.Acquisition));
    }
}
