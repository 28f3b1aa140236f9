// Added: the preset that a template area is acquired with, written from its caller (the beam diameter controller).
using System;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.Tomography.BusinessLogic;

namespace Applications.Tomography.UserInterfaceWpf.Utilities
{
    public static class TemplateAreaTypeHelper
    {
        /// <summary>
        /// The condition area conditions the phase plate with the exposure beam, so it shares the exposure preset.
        /// </summary>
        public static CommonPresetEnum GetPresetForTemplateArea(TemplateAreaTypeCommon areaType)
        {
            switch (areaType)
            {
                case TemplateAreaTypeCommon.Exposure:
                case TemplateAreaTypeCommon.Condition:
                    return CommonPresetEnum.Exposure;
                case TemplateAreaTypeCommon.Focus:
                    return CommonPresetEnum.Focus;
                case TemplateAreaTypeCommon.Tracking:
                    return CommonPresetEnum.Tracking;
                default:
                    throw new ArgumentOutOfRangeException(nameof(areaType), areaType, null);
            }
        }
    }
}
