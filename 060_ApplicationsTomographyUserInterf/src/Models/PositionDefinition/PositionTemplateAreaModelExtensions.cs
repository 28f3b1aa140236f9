/*
 * Extension that reports whether a position template area model is an exposure area, by comparing
 * its AreaType with Exposure.
 */
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.Tomography.UserInterfaceWpf.Models.PositionDefinition;

namespace Applications.Tomography.UserInterfaceWpf.Models.PositionDefinition
{
    public static class PositionTemplateAreaModelExtensions
    {
        public static bool IsExposureArea(this IPositionTemplateAreaModel positionTemplateAreaModel)
        {
            return positionTemplateAreaModel.AreaType == TemplateAreaTypeCommon.Exposure;
        }
    }
}
