/*
 * Extensions that classify a template area data model by its TemplateAreaType, with one equality
 * check per kind plus a grouped low-dose check.
 */
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;

namespace Applications.Tomography.UserInterfaceWpf.Models.PositionDefinition
{
    public static class TomographyTemplateAreaDataModelExtensions
    {
        public static bool IsExposureArea(this ITemplateAreaDataModel templateAreaDataModel)
        {
            return templateAreaDataModel.TemplateAreaType == TemplateAreaTypeCommon.Exposure;
        }

        public static bool IsFocusArea(this ITemplateAreaDataModel templateAreaDataModel)
        {
            return templateAreaDataModel.TemplateAreaType == TemplateAreaTypeCommon.Focus;
        }

        public static bool IsTrackingArea(this ITemplateAreaDataModel templateAreaDataModel)
        {
            return templateAreaDataModel.TemplateAreaType == TemplateAreaTypeCommon.Tracking;
        }

        /// <summary>
        /// Low dose covers Focus, Tracking and Condition. Exposure and any other type yield false,
        /// so this is not the negation of IsExposureArea.
        /// </summary>
        public static bool IsLowDoseArea(this ITemplateAreaDataModel templateAreaDataModel)
        {
            return templateAreaDataModel.TemplateAreaType == TemplateAreaTypeCommon.Focus
                   || templateAreaDataModel.TemplateAreaType == TemplateAreaTypeCommon.Tracking
                   || templateAreaDataModel.TemplateAreaType == TemplateAreaTypeCommon.Condition;
        }
    }
}
