/*
 * Validates a microscope settings file and, only if it passes, imports it into the configuration
 * service, has the revisor revise the loaded settings, and reports success. On a failed validation
 * it reports the first invalid camera and the first invalid preset. Any exception is reported and
 * logged, not thrown to the caller.
 */
using System;
using System.Linq;
using System.IO;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.Types;

namespace Applications.SciencesAppsShared.Types.Helpers
{

    public static class MicroscopeSettingsHelpers
    {
        /// <summary>
        /// Validates and imports microscope settings, while reporting errors via status update service, if such service is provided.
        /// </summary>
        public static void ImportSettings<TMicroscopeSettings>(IModuleConfigurationService<TMicroscopeSettings> microscopeConfigurationService
                                                                        , String sourcePath
                                                                        , IMicroscopeSettingsValidator<TMicroscopeSettings> microscopeSettingsValidator
                                                                        , IMicroscopeSettingsRevisor microscopeSettingsRevisor
                                                                        , IMicroscopeService microscopeService
                                                                        , IStatusUpdateService statusUpdateService = null
                                                                        , ILogMessage log = null)
            where TMicroscopeSettings : Rendario.Applications.Common.Services.MicroscopeSettings
        {
            // The comparison is exact and case-sensitive, so a path ending in ".SXML" or any other
            // extension returns without a status report or log entry.
            if (Path.GetExtension(sourcePath) == ".sxml")
            {
                try
                {
                    MicroscopeSettingsValidationResult microscopeSettingsValidationResult = microscopeSettingsValidator.ValidateSettingsFromFile(sourcePath);
                    if (microscopeSettingsValidationResult.Valid)
                    {
                        // Import runs only after validation succeeds, and revision runs after
                        // import so it works on the newly loaded settings.
                        microscopeConfigurationService.Import(sourcePath, new MicroscopeSettingsAssigner());
                        microscopeSettingsRevisor.ReviseSettings(microscopeConfigurationService);
                        statusUpdateService?.ReportStatus(string.Format("Loaded settings from file {0}", sourcePath));
                    }
                    else
                    {
                        // Only the first invalid camera and the first invalid setting are
                        // reported. FirstOrDefault gives null on an empty collection, which the
                        // whitespace checks below skip. Both errors can be reported for one file.
                        string invalidCamera = microscopeSettingsValidationResult.InvalidCameraNames.FirstOrDefault();
                        string invalidCalibration = microscopeSettingsValidationResult.InvalidSettingNames.FirstOrDefault();
                        if (!string.IsNullOrWhiteSpace(invalidCamera))
                        {
                            // The camera is shown by the microscope service's commercial name,
                            // followed by its raw name.
                            statusUpdateService?.ReportError(string.Format("The settings in file '{0}' contains invalid camera '{1}' ({2}).", sourcePath, microscopeService.GetDetectorCommercialName(invalidCamera), invalidCamera), null, true);
                        }
                        if (!string.IsNullOrWhiteSpace(invalidCalibration))
                        {
                            statusUpdateService?.ReportError(string.Format("The settings in file '{0}' contains an invalid mode set in preset {1}.", sourcePath, invalidCalibration), null, true);
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception from validation, import or revision lands here. Only the log
                    // gets the exception text; the status service gets a generic message. With
                    // both services null, the failure is silent.
                    string message = String.Format("Error occurred when importing settings file {0} - {1}", sourcePath, e.Message);
                    statusUpdateService?.ReportError(String.Format("Error occured while importing settings from {0}.", sourcePath), null, true);
                    log?.Notification.Error("MicroscopeSettingsHelpers.Import", message);
                    log?.Developer1.Error("MicroscopeSettingsHelpers.Import", e.ToString());
                }
            }
        }
    }
}
