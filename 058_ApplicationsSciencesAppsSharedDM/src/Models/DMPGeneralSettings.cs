using System;
using Rendario.Applications.Common.Omp.Interface;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models
{
    /// <summary>
    /// The DMP settings of the application, read from its application settings (keys "DMP.&lt;name&gt;"). DMP is off
    /// unless a setting turns it on, and the camera offload service is looked for on this machine, at the port of the
    /// instrument configuration's default (5000).
    /// </summary>
    public static class DMPGeneralSettings
    {
        private static readonly IConfigHelper ConfigHelper = new ConfigHelper();

        /// <summary>Turned off by the DMP start-up check when the DMP cannot be used.</summary>
        public static bool DMPEnabled { get; set; } = ConfigHelper.GetBoolFromAppSettings("DMP." + nameof(DMPEnabled)) ?? false;

        /// <summary>DMP online, but over the simulated DMP.</summary>
        public static bool OfflineDMP => ConfigHelper.GetBoolFromAppSettings("DMP." + nameof(OfflineDMP)) ?? false;

        /// <summary>Set from the camera offload service's DMP addresses by its start-up check.</summary>
        public static string AggregatorURL { get; set; } = ConfigHelper.GetStringFromAppSettings("DMP." + nameof(AggregatorURL));
        public static string ActivitiesURL { get; set; } = ConfigHelper.GetStringFromAppSettings("DMP." + nameof(ActivitiesURL));
        public static string PortalURL => ConfigHelper.GetStringFromAppSettings("DMP." + nameof(PortalURL));
        public static string Browser => ConfigHelper.GetStringFromAppSettings("DMP." + nameof(Browser));

        /// <summary>From this DMP version on, the portal opens in the default browser; null (any version) when not set.</summary>
        public static Version MinimalVersionForMPCDefaultBrowser =>
            Version.TryParse(ConfigHelper.GetStringFromAppSettings("DMP." + nameof(MinimalVersionForMPCDefaultBrowser)), out var version) ? version : null;

        public static string CameraOffloadServiceHostName => ConfigHelper.GetStringFromAppSettings("DMP." + nameof(CameraOffloadServiceHostName)) ?? "localhost";
        public static uint CameraOffloadServicePortNumber => (uint)(ConfigHelper.GetIntFromAppSettings("DMP." + nameof(CameraOffloadServicePortNumber)) ?? 5000);

        /// <summary>Set by the camera offload service start-up check.</summary>
        public static bool? COSAvailable { get; set; }

        /// <summary>Set by the camera offload service start-up check.</summary>
        public static string COSRootStoragePath { get; set; }
    }
}
