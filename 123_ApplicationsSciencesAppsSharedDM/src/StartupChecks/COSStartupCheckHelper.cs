/*
 * Probes the camera offload service (COS) at startup. It checks whether the Windows service or,
 * offline, its process is running, and whether the service answers through its proxies. It also
 * checks that the reported version meets a minimum, that the DMP URLs it reports are complete, and
 * that its root storage paths pass its own check. Each probe turns exceptions into a failed Result
 * with a logged message instead of throwing. When the caller passes no proxy, one is built from
 * the host name and port in DMPGeneralSettings, and proxies are disposed in finally blocks on
 * every exit path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Interfaces;
using CameraOffloadService.Interfaces;
using CameraOffloadService.Proxies;
using Core.Shared.Interfaces.Checks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models;
using Rendario.Applications.Common.Logging;
using JalsaFen.Core.Utilities.Compatibility;
using CameraOffloadInfo = CameraOffloadService.Interfaces.CameraOffloadInfo;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Tasks;
using Strings = Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Resources.Strings;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.StartupChecks
{
	/// <summary>
	/// Helper class for <see cref="COSStartupCheck"/>.
	/// </summary>
	/// <seealso cref="ICOSStartupCheckHelper" />
	public sealed class COSStartupCheckHelper : ICOSStartupCheckHelper
	{
		/// <summary>
		/// Shared by the log entry and the failed result when the installed-versions map has no COS
		/// entry.
		/// </summary>
		private const string NoVersionAvailable = "Camera Offload Service did not provide a version.";

		private static ILogMessage Log { get; } = new LogMessage(Constants.OriginatorId, typeof(COSStartupCheckHelper));

		/// <inheritdoc/>
		public bool? CameraOffloadServiceIsRunning(string serviceName)
		{
			using ServiceController sc = new() { ServiceName = serviceName };

			// Reading Status throws when the service cannot be found or queried, so the catch
			// decides between "unknown" and a process-based answer.
			try
			{
				return sc.Status == ServiceControllerStatus.Running;
			}
			catch
			{
				// Online, a failed service query yields null (unknown); only in offline mode does
				// the code fall back to looking for the process.
				if (!OfflineApplicationHelper.IsOffline())
				{
					return null;
				}

				// Any running process with the COS process name counts as running; with none
				// found, control falls through to null.
				if (!Process.GetProcessesByName(BusinessLogic.Constants.COSProcessName).IsNullOrEmpty())
				{
					return true;
				}
			}

			// Reached only from the catch path, so null here means the state could not be
			// determined, not that COS is stopped.
			return null;
		}
		
		/// <inheritdoc/>
		public async Task<Result<CameraOffloadServiceInfo>> CameraOffloadServiceIsReachableAsync(bool includeZENVETO, bool includeGatan,
			ICameraOffload? cameraOffload = null, ICameraOffloadUpdates? cameraOffloadUpdates = null)
		{
			// Proxies are created only for parameters left null, which lets callers inject their
			// own instances.
			ProxyFactory proxyFactory = new();
			cameraOffload ??= proxyFactory.Get<CameraOffloadProxy>(DMPGeneralSettings.CameraOffloadServiceHostName, DMPGeneralSettings.CameraOffloadServicePortNumber);
			cameraOffloadUpdates ??= proxyFactory.Get<CameraOffloadUpdatesProxy>(DMPGeneralSettings.CameraOffloadServiceHostName, DMPGeneralSettings.CameraOffloadServicePortNumber);

			try
			{
				// The order is fixed: info first, then the event round-trip, then configuration;
				// only the first two can fail the whole check.
				Result<CameraOffloadInfo.CameraOffloadInfoModel> getCosInfoMaybe = await GetCameraOffloadOffloadInfoAsync(includeZENVETO, includeGatan, cameraOffload);

				if (!getCosInfoMaybe.Succeeded)
				{
					Log.Developer2.Warning("Camera Offload Service is not reachable");
					return (Result<CameraOffloadServiceInfo>)Result.Failed(getCosInfoMaybe.Message);
				}

				// Proves the event channel works by doing one subscribe/unsubscribe cycle on the
				// acquisition-run updates.
				Result eventsCreatedMaybe = await MakeSureEventsCanBeReceivedAsync(cameraOffloadUpdates.AcquisitionRun);

				if (!eventsCreatedMaybe.Succeeded)
				{
					Log.Developer2.Warning("Camera Offload Service events are not available");
					return (Result<CameraOffloadServiceInfo>)Result.Failed(eventsCreatedMaybe.Message);
				}

				// Versions and root storage path come from the info call; configuration fields are
				// filled in only below.
				var cosInfo = new CameraOffloadServiceInfo
				{
					Versions = getCosInfoMaybe.Value.Versions,
					RootStoragePath = getCosInfoMaybe.Value.RootStoragePath
				};

				Result<ConfigurationModel> configurationMaybe = await GetConfigurationAsync(cameraOffload);

				// Configuration is optional: on failure the check still succeeds, and DMPUrls and
				// the recreation fields keep their defaults.
				if (configurationMaybe.Succeeded)
				{
					cosInfo.DMPUrls = configurationMaybe.Value.DMPUrls;
					cosInfo.ConfigRecreated = configurationMaybe.Value.ConfigRecreated;
					cosInfo.ConfigRecreationReason = configurationMaybe.Value.ConfigRecreationReason;
				}

				return Result.Ok(cosInfo);
			}
			finally
			{
				// Covers caller-supplied proxies as well as the ones created here.
				cameraOffload.TryDispose();
				cameraOffloadUpdates.TryDispose();
			}
		}

		/// <inheritdoc/>
		public Result AreMinimalRequiredVersionsAvailable(string applicationName,
			IReadOnlyDictionary<string, string> installedVersions, string? minimalCOSVersionAsString = null)
		{
			try
			{
				string assemblyLocation = typeof(ICameraOffload).Assembly.Location;
				// With no minimum given, the minimum becomes the file version of the assembly that
				// defines ICameraOffload.
				if (string.IsNullOrEmpty(minimalCOSVersionAsString))
				{
					minimalCOSVersionAsString = FileVersionInfo.GetVersionInfo(assemblyLocation).FileVersion;
				}
				// Version.Parse throws on a null or malformed string; the outer catch reports that
				// as a parse error.
				var minimumCameraOffloadServiceVersion = Version.Parse(minimalCOSVersionAsString!);

				Log.Developer2.Information($"{assemblyLocation}: {minimumCameraOffloadServiceVersion}");

				var minimumCameraOffloadServiceVersionSlim = new Version(minimumCameraOffloadServiceVersion.Major,
					minimumCameraOffloadServiceVersion.Minor, minimumCameraOffloadServiceVersion.Build);

				// A missing COS entry fails before any parsing of the installed version.
				if (!installedVersions.ContainsKey(CameraOffloadService.Interfaces.Constants.CameraOffloadService))
				{
					Log.Developer1.Error(NoVersionAvailable);
					return Result.Failed(NoVersionAvailable);
				}

				var cosUsedVersion =
					Version.Parse(installedVersions[CameraOffloadService.Interfaces.Constants.CameraOffloadService]);

				// Trimmed the same way as the minimum so both sides compare on three components.
				var cosUsedVersionSlim = new Version(cosUsedVersion.Major, cosUsedVersion.Minor,
					cosUsedVersion.Build);

				// The compatibility rule lives in VersionUtils.IsCompatibleWith; the required
				// version is passed first and the installed one second.
				if (VersionUtils.IsCompatibleWith(minimumCameraOffloadServiceVersionSlim, cosUsedVersionSlim)
				) // sdk version should be treated as minimum version
				{
					return Result.Ok();
				}

				// Format arguments are the application name, required version, installed version
				// and DMP commercial name, in that order.
				string errorMsg = Strings.string_COS_VersionMismatch.FormatInvariant(
					applicationName,
					minimumCameraOffloadServiceVersionSlim,
					cosUsedVersionSlim,
					BusinessLogic.Resources.Strings.string_DMPCommercialName);

				Log.Developer1.Error(errorMsg);

				return Result.Failed(errorMsg);
			}
			catch (Exception e)
			{
				// Catches any failure above, including a malformed version string in either the
				// assembly or the installed-versions map.
				string errorMsg = "Error while parsing Camera Offload Service version info (" + e.Message +
				                  ").";

				Log.Developer1.Error(errorMsg);

				return Result.Failed(errorMsg);
			}
		}

		/// <inheritdoc/>
		public Result<(string aggregatorDmpUrl, string activitiesDmpUrl)> AreDMPUrlsAvailable(
			IReadOnlyDictionary<string, string?>? dmpUrls)
		{
			// The null-forgiving operator holds because the caller checks dmpUrls for null before
			// calling this.
			bool ValidKeyAndValue(string key)
			{
				return dmpUrls!.ContainsKey(key) && !string.IsNullOrEmpty(dmpUrls[key]);
			}

			// Both keys must exist with non-empty values; e.g. AggregatorURL set but ActivitiesURL
			// empty gives a failure.
			if (dmpUrls != null && ValidKeyAndValue("AggregatorURL") && ValidKeyAndValue("ActivitiesURL"))
			{
				// The tuple order is aggregator first, activities second, matching the declared
				// return names.
				return Result.Ok((dmpUrls["AggregatorURL"]!, dmpUrls["ActivitiesURL"]!));
			}

			Log.Developer1.Error(Strings.string_DMPUrlsNotAvailable);
			return (Result<(string aggregatorDmpUrl, string activitiesDmpUrl)>)Result.Failed(Strings.string_DMPUrlsNotAvailable);
		}

		/// <inheritdoc/>
		public async Task<Result> AreRootStoragePathsAvailableAsync(bool checkGatan, ICameraOffload? cameraOffload = null)
		{
			ProxyFactory proxyFactory = new();
			cameraOffload ??= proxyFactory.Get<CameraOffloadProxy>(DMPGeneralSettings.CameraOffloadServiceHostName, DMPGeneralSettings.CameraOffloadServicePortNumber);

			try
			{
				ServiceCheck result = await cameraOffload.CheckRootStoragePathsAsync(checkGatan);
				// The service's own NotPassedReason becomes the failure message.
				return result.Passed ? Result.Ok() : Result.Failed(result.NotPassedReason);
			}
			catch (Exception e)
			{
				Log.Developer2.Warning($"Can not check root storage paths.{Environment.NewLine}{e}");
				return Result.Failed(e.Message);
			}
			finally
			{
				cameraOffload.TryDispose();
			}
		}

		private static async Task<Result<CameraOffloadInfo.CameraOffloadInfoModel>> GetCameraOffloadOffloadInfoAsync(
			bool includeZENVETO, bool includeGatan, ICameraOffload cameraOffload)
		{
			try
			{
				CameraOffloadInfo.CameraOffloadInfoModel? cameraOffloadInfo =
					await cameraOffload.GetCameraOffloadInfoAsync();

				// A null info response is treated as a failure, just like an exception.
				return cameraOffloadInfo != null ? Result.Ok(cameraOffloadInfo) : (Result<CameraOffloadInfo.CameraOffloadInfoModel>)Result.Failed("Got null response");
			}
			catch (Exception e)
			{
				Log.Developer2.Warning($"Can not retrieve COS info.{Environment.NewLine}{e}");
				return (Result<CameraOffloadInfo.CameraOffloadInfoModel>)Result.Failed(e.Message);
			}
		}

		private static async Task<Result> MakeSureEventsCanBeReceivedAsync(ICameraOffloadAcquisitionRunUpdates cameraOffloadUpdates)
		{
			try
			{
				// The returned id is unsubscribed straight away, so the probe leaves no
				// subscription behind.
				string subscriptionId = await cameraOffloadUpdates.SubscribeToAllAcquisitionRunsAsync();
				await cameraOffloadUpdates.UnsubscribeAsync(subscriptionId);
				return Result.Ok();
			}
			catch (Exception e)
			{
				Log.Developer2.Warning(
					$"SignalR events from COS are not available, check installation.{Environment.NewLine}{e}");
				return Result.Failed(e.Message);
			}
		}

		private static async Task<Result<ConfigurationModel>> GetConfigurationAsync(ICameraOffload cameraOffload)
		{
			try
			{
				ConfigurationModel? configuration = await cameraOffload.GetConfigurationAsync();
				// Same null-and-exception handling as the info call.
				return configuration != null ? Result.Ok(configuration) : (Result<ConfigurationModel>)Result.Failed("Got null response");
			}
			catch (Exception e)
			{
				Log.Developer2.Warning($"Can not retrieve COS configuration.{Environment.NewLine}{e}");
				return (Result<ConfigurationModel>)Result.Failed(e.Message);
			}
		}
	}
}
