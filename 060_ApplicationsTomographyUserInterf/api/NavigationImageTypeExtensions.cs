// Added: the batch image file kind of a navigation image, written from its callers (the overview has no batch image kind).
using Applications.Tomography.BusinessLogic.BatchPositions;
using Applications.Tomography.UserInterfaceWpf.Models;

namespace Applications.Tomography.UserInterfaceWpf.Models.BatchPositions
{
    public static class NavigationImageTypeExtensions
    {
        public static BatchImageType ToBatchImageType(this NavigationImageType imageType)
        {
            switch (imageType)
            {
                case NavigationImageType.Search:
                    return BatchImageType.Search;
                case NavigationImageType.Tracking:
                    return BatchImageType.Tracking;
                case NavigationImageType.Exposure:
                    return BatchImageType.Exposure;
                default:
                    return BatchImageType.None;
            }
        }
    }
}
