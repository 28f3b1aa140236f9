/*
 * Extension methods that map a navigation image type and a batch position to an image file path.
 * Overview images are resolved by the position's overview image name through the current-position
 * overview lookup. Other types go through the batch image path, keyed by a name chosen per type.
 */
using System;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.Tomography.BusinessLogic.Persistence;
using Applications.Tomography.Datamodel;
using Applications.Tomography.UserInterfaceWpf.Models.PositionDefinition;

namespace Applications.Tomography.UserInterfaceWpf.Models.BatchPositions
{
    public static class BatchDirectoryHelperExtensions
    {
        /// <summary>
        /// Exposure images are keyed by an area name, and every other non-overview type is keyed by
        /// the position's own name; each type is converted with ToBatchImageType before the lookup.
        /// </summary>
        public static string GetImagePath(
            this IBatchDirectoryHelper helper,
            NavigationImageType imageType,
            [NotNull] IBatchPositionDataModel batchPosition,
            [CanBeNull] IPositionTemplateAreaModel templateArea = null)
        {
            if (batchPosition == null)
            {
                throw new ArgumentNullException(nameof(batchPosition));
            }

            switch (imageType)
            {
                case NavigationImageType.Overview:
                    return helper.GetOverviewImagePathForCurrentPosition(batchPosition.OverviewImageName);
                case NavigationImageType.Exposure:
                    // A templateArea passed in, when not null, is used in place of the position's
                    // selected exposure area.
                    var area = templateArea ?? batchPosition.SelectedExposureArea;
                    return helper.GetBatchImagePath(imageType.ToBatchImageType(), area.Name);
                default:
                    return helper.GetBatchImagePath(imageType.ToBatchImageType(), batchPosition.Name);
            }
        }

        /// <summary>
        /// This overload handles only Overview and Search, keying Search by the parameters' Name.
        /// </summary>
        public static string GetImagePath(
            this IBatchDirectoryHelper helper,
            NavigationImageType imageType,
            [NotNull] IBatchPositionParameters batchPositionParameters)
        {
            if (batchPositionParameters == null)
            {
                throw new ArgumentNullException(nameof(batchPositionParameters));
            }

            switch (imageType)
            {
                case NavigationImageType.Overview:
                    return helper.GetOverviewImagePathForCurrentPosition(batchPositionParameters.OverviewImageName);
                case NavigationImageType.Search:
                    return helper.GetBatchImagePath(imageType.ToBatchImageType(), batchPositionParameters.Name);
                default:
                    // Any other image type is rejected here.
                    throw new ArgumentOutOfRangeException(nameof(imageType), imageType, null);
            }
        }
    }
}
