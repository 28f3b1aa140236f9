/*
 * Turn the placement that the service reports for one preset input into a yes/no test, so callers
 * need not compare PropertyInputPlacement values themselves.
 */
using System;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.Utilities;

namespace Applications.SciencesAppsShared.Types.Services
{
    /// <summary>
    /// Asks where an input of the current preset is placed.
    /// </summary>
    public static class MicroscopeSettingsInputOptionsServiceExtensions
    {
        public static bool IsOnRibbon(this IMicroscopeSettingsInputOptionsService service, Func<MicroscopeSettingsInputOptions, PropertyInputPlacement> propertyExpression)
        {
            // The selector is handed to GetPlacement unchanged; any placement other than Ribbon
            // gives false.
            return service.GetPlacement(propertyExpression) == PropertyInputPlacement.Ribbon;
        }

        public static bool IsHidden(this IMicroscopeSettingsInputOptionsService service, Func<MicroscopeSettingsInputOptions, PropertyInputPlacement> propertyExpression)
        {
            return service.GetPlacement(propertyExpression) == PropertyInputPlacement.Hidden;
        }
    }
}
