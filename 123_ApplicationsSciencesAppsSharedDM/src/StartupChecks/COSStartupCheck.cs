/*
 * Decides at startup whether the camera offload service can be used. It skips all checks in
 * offline mode, asks the helper whether the service is installed and running, and then runs the
 * reachability, version, URL and storage path steps in order, stopping at the first failure. Along
 * the way it writes the shared static DMPGeneralSettings values, with COSAvailable set true only
 * once reachability is verified. Failed steps set RetryNeeded and return a Running result carrying
 * a message. A config recreation noticed during reachability turns an otherwise verified result
 * into a one-time warning.
 */
using System;
using System.Text;
using System.Linq;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Resources;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Interfaces;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Tasks;
using Strings = Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Resources.Strings;
using BusinessLogicStrings = Applications.SciencesAppsShared.DMP.BusinessLogic.Resources.Strings;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.StartupChecks
{
    public sealed class COSStartupCheck : CheckWithDependencies, IOptionalFeatureStartupCheck
    {
        /// <summary>
        /// Service name passed to the helper when asking whether the service is installed and
        /// running.
        /// </summary>
        private const string COSServiceName = "CameraOffloadService";

        private ICOSStartupCheckHelper COSStartupCheckHelper { get; }

        private IMicroscopeService MicroscopeService { get; }

        private string ApplicationName { get; }

        /// <summary>
        /// Set only by COSIsReachableCheck and cleared only after Perform has reported it, so a
        /// recreation seen during a run that later fails is still reported on the next successful
        /// run.
        /// </summary>
        private bool ConfigRecreated { get; set; }

        private string ConfigRecreationReason { get; set; }

        /// <summary>
        /// Set true by the failing steps and by the exception path so callers can run the check
        /// again; the config-recreated warning leaves it false.
        /// </summary>
        public bool RetryNeeded { get; private set; }

        private static ILogMessage Log { get; } = new LogMessage(nameof(COSStartupCheck), typeof(COSStartupCheck));

        /// <summary>
        /// The type passed to the base is the check this one depends on.
        /// </summary>
        public COSStartupCheck(ICOSStartupCheckHelper cosStartupCheckHelper, IMicroscopeService microscope, string applicationName) : base(typeof(InstrumentServerCompatibilityCheck))
        {
            COSStartupCheckHelper = cosStartupCheckHelper.ThrowWhenNull(nameof(cosStartupCheckHelper));
            MicroscopeService = microscope.ThrowWhenNull(nameof(microscope));
            ApplicationName = applicationName;
        }

        public override ResultDescription Perform()
        {
            try
            {
                // Cleared first so that every early return and the exception path leave
                // COSAvailable false unless the reachability steps below all pass.
                DMPGeneralSettings.COSAvailable = false;
                RetryNeeded = false;

                // In offline mode the check reports verified without contacting the service, and
                // COSAvailable stays false.
                if (DMPGeneralSettings.OfflineDMP)
                {
                    return SetVerified();
                }

                // A null result means the service is running and checking continues; any other
                // result is final.
                var cosRunningResult = COSIsRunningCheck();
                if (cosRunningResult != null)
                {
                    return cosRunningResult;
                }

                var cosReachableResult = COSIsReachableCheck();
                if (cosReachableResult.Result != ResultDescription.VerificationResult.Verified)
                {
                    return cosReachableResult;
                }

                // Set only after every reachability step has passed, before the config-recreated
                // case is handled, so the service counts as usable even when a warning is shown.
                DMPGeneralSettings.COSAvailable = true;

                if (!ConfigRecreated)
                {
                    return cosReachableResult;
                }

                // TrimEnd removes trailing periods from the reason, so "Config missing." becomes
                // "Config missing" before it is placed in the message. Both flags are cleared
                // afterwards so the warning is shown only once.
                cosReachableResult = SetWarning(Strings.string_DMPConfigRecreated.FormatInvariant(BusinessLogicStrings.string_DMPCommercialName, $"{ConfigRecreationReason.TrimEnd('.')}", $"{Environment.NewLine}"));
                ConfigRecreated = false;
                ConfigRecreationReason = string.Empty;
                return cosReachableResult;
            }
            catch (Exception e)
            {
                // Any exception from the helper or the microscope service becomes a warning with
                // RetryNeeded set, rather than escaping from Perform.
                RetryNeeded = true;
                Log.Developer2.Error(e.Message);
                return SetWarning($"Error while checking CameraOffloadService state for {ApplicationName}!" +
                        $"{Environment.NewLine}" +
                        $"{e.Message}");
            }
        }

        /// <summary>
        /// Maps the helper's tri-state answer: null (not installed) gives Verified because the
        /// feature is not offered, true gives null so Perform continues, and false gives a warning
        /// and sets RetryNeeded.
        /// </summary>
        private ResultDescription? COSIsRunningCheck()
        {
            var cosRunning = COSStartupCheckHelper.CameraOffloadServiceIsRunning(COSServiceName);

            if (!cosRunning.HasValue)
            {
                Log.Developer2.Warning($"Camera Offload Service is not installed.");

                // COS is not offered in installation.
                return SetVerified();
            }

            if (cosRunning.Value)
            {
                // "Continue checks"
                return null;
            }

            RetryNeeded = true;
            Log.Developer2.Warning($"Camera Offload Service is not running");
            return SetWarning(Strings.string_COS_Not_Running.FormatInvariant(BusinessLogicStrings.string_DMPCommercialName, $"{Environment.NewLine}", $"{ApplicationName}"));
        }

        private ResultDescription? COSIsReachableCheck()
        {
            // Computed once and passed to both the reachability call and the storage path call.
            var eftemOnWithBioQuantum = MicroscopeService.IsEftemOn() && MicroscopeService.IsBioQuantumPresent();
            // Blocks on the async call because Perform is synchronous.
            var cosReachable = COSStartupCheckHelper.CameraOffloadServiceIsReachableAsync(true, eftemOnWithBioQuantum).GetAwaiter().GetResult();

            if (!cosReachable.Succeeded)
            {
                RetryNeeded = true;
                return SetWarning(Strings.string_COS_Not_Running.FormatInvariant(BusinessLogicStrings.string_DMPCommercialName, $"{Environment.NewLine}", ApplicationName));
            }
            
            if (cosReachable.Value.ConfigRecreated)
            {
                ConfigRecreated = true;
                ConfigRecreationReason = cosReachable.Value.ConfigRecreationReason;
            }

            var versions = cosReachable.Value.Versions;

            // For pairs ("Core","2.1") and ("Api","3.0") this yields "(Core,2.1), (Api,3.0)", in
            // the order the pairs are enumerated.
            var versionsOrdered = versions.Select(kvp => $"({kvp.Key},{kvp.Value})").ToDelimitedString(", ");

            Log.Developer2.Information($"Camera Offload Service is accessible. Version(s)={versionsOrdered}.");

            // On failure the helper's own message is shown unchanged.
            var requiredVersionAvailable = COSStartupCheckHelper.AreMinimalRequiredVersionsAvailable(ApplicationName, versions);

            if (!requiredVersionAvailable.Succeeded)
            {
                RetryNeeded = true;
                return SetWarning(requiredVersionAvailable.Message);
            }

            var dmpUrlsAvailable = COSStartupCheckHelper.AreDMPUrlsAvailable(cosReachable.Value.DMPUrls);

            if (!dmpUrlsAvailable.Succeeded)
            {
                RetryNeeded = true;
                return SetWarning(Strings.string_COS_Not_Running.FormatInvariant(BusinessLogicStrings.string_DMPCommercialName, $"{Environment.NewLine}", $"{ApplicationName}"));
            }

            // The URLs are stored before the storage path check, so they stay set even if that
            // later step fails.
            DMPGeneralSettings.AggregatorURL = dmpUrlsAvailable.Value.aggregatorDmpUrl;
            DMPGeneralSettings.ActivitiesURL = dmpUrlsAvailable.Value.activitiesDmpUrl;

            var sb = new StringBuilder();
            sb.AppendLine("DMP Urls:");
            sb.AppendLine("AggregatorURL: " + DMPGeneralSettings.AggregatorURL);
            sb.AppendLine("ActivitiesURL: " + DMPGeneralSettings.ActivitiesURL);

            Log.Developer2.Information(sb.ToString());

            var pathExistsResult = COSStartupCheckHelper.AreRootStoragePathsAvailableAsync(eftemOnWithBioQuantum).GetAwaiter().GetResult();

            if (!pathExistsResult.Succeeded)
            {
                RetryNeeded = true;
                return SetWarning(Strings.string_RootStoragePathsNotAvailable.FormatInvariant(Environment.NewLine, pathExistsResult.Message, ApplicationName, BusinessLogicStrings.string_DMPCommercialName));
            }

            // The root path comes from the reachability result but is stored only after the
            // storage path check has passed.
            DMPGeneralSettings.COSRootStoragePath = cosReachable.Value.RootStoragePath;
            Log.Developer2.Information($"COS RootStoragePath: {DMPGeneralSettings.COSRootStoragePath}.");

            return SetVerified();
        }

        /// <summary>
        /// Warnings use the Running state with a description.
        /// </summary>
        private static ResultDescription SetWarning(string message)
        {
            var verificationResult = new ResultDescription("COSStartupCheck", ResultDescription.VerificationResult.Running);
            verificationResult.AddDescription(message);

            return verificationResult;
        }

        private static ResultDescription SetVerified()
        {
            return new ResultDescription("COSStartupCheck", ResultDescription.VerificationResult.Verified);
        }
    }
}
