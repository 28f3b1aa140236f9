/*
 * Startup check that decides whether DMP features are turned on for an application, declared as
 * depending on COSStartupCheck. Perform first clears DMPEnabled and RetryNeeded. Offline DMP then
 * gives a warning, and a COS reported as unavailable gives a pass with DMP left disabled.
 * Otherwise the helper is asked whether DMP is reachable, and DMPEnabled is set only when that
 * passes. Every problem is reported as a warning rather than an error, and RetryNeeded marks the
 * cases where trying again may help.
 */
using System;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models;
using Rendario.Applications.Common.Logging;
using JalsaFen.Core.Utilities.Extensions;
using Strings = Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Resources.Strings;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.StartupChecks
{
	/// <summary>
	/// Check taking care of the applications DMP settings.
	/// </summary>
	public sealed class DMPStartupCheck : CheckWithDependencies, IOptionalFeatureStartupCheck, IApplicationCheck
	{
		private IDMPStartupCheckHelper DMPStartupCheckHelper { get; }
		private string ApplicationName { get; }

		private static ILogMessage Log { get; } = new LogMessage(nameof(DMPStartupCheck), typeof(DMPStartupCheck));

		/// <summary>
		/// Gets a value indicating whether retry will help to perform a check.
		/// </summary>
		public bool RetryNeeded { get; private set; }

		/// <inheritdoc />
		public DMPStartupCheck(IDMPStartupCheckHelper dmpStartupCheckHelper, string applicationName) : base(typeof(COSStartupCheck))
		{
			DMPStartupCheckHelper = dmpStartupCheckHelper ?? throw new ArgumentNullException(nameof(dmpStartupCheckHelper));
			ApplicationName = applicationName;
		}
		
		/// <inheritdoc />
		public override ResultDescription Perform()
		{
			try
			{
				// Reset first so a repeated run never leaves a stale enabled flag or retry
				// request.
				DMPGeneralSettings.DMPEnabled = false;
				RetryNeeded = false;

				if (DMPGeneralSettings.OfflineDMP)
				{
					return OfflineDMPResult();
				}

				if (DMPGeneralSettings.COSAvailable == false)
				{
					// The startup check for the COS reported that there is no COS.
					return SetVerified();
				}

				ResultDescription result = IsDMPReachable();
				// DMP is enabled only on Passed; a warning leaves it disabled.
				DMPGeneralSettings.DMPEnabled = result.Result == ResultDescription.VerificationResult.Passed;
				return result;
			}
			catch (Exception e)
			{
				// An unexpected exception is treated as possibly transient, so a retry is
				// requested.
				RetryNeeded = true;

				Log.Developer2.Error(e.Message);
				return SetWarning("Error while checking DMP state for " + ApplicationName + "!" + Environment.NewLine + e.Message);
			}
		}

		private ResultDescription IsDMPReachable()
		{
			bool dmpIsReachable = DMPStartupCheckHelper.DMPIsReachable();

			if (!dmpIsReachable)
			{
				// Unreachable DMP may be temporary, so retry is flagged along with the warning.
				RetryNeeded = true;
				return SetWarning(Strings.string_COS_Not_Running.FormatInvariant(BusinessLogic.Resources.Strings.string_DMPCommercialName, Environment.NewLine, ApplicationName));
			}

			return SetVerified();
		}

		private static ResultDescription OfflineDMPResult()
		{
			// The offline result is a warning without requesting a retry, and DMPEnabled stays
			// false.
			return new ResultDescription(nameof(DMPStartupCheck), ResultDescription.VerificationResult.Warning, null, Strings.string_DMP_OfflineMode.FormatInvariant(BusinessLogic.Resources.Strings.string_DMPCommercialName));
		}

		private static ResultDescription SetWarning(string message)
		{
			var resultDescription = new ResultDescription(nameof(DMPStartupCheck), ResultDescription.VerificationResult.Warning);
			resultDescription.AddDescription(message, true);
			return resultDescription;
		}

		private static ResultDescription SetVerified()
		{
			return new ResultDescription(nameof(DMPStartupCheck), ResultDescription.VerificationResult.Passed);
		}
	}
}
