/*
 * Decides whether DMP answers by requesting its folder list. A response, or an authorization
 * rejection, counts as reachable. Any other exception is logged and counts as unreachable. When no
 * entities object is injected, one is built from the URLs in DMPGeneralSettings with its own HTTP
 * client, which is disposed afterwards.
 */
using System;
using Core.Shared.DMPProxies.DMPv2.Interfaces;
using Core.Shared.DMPProxies.DMPv2.Models;
using Core.Shared.DMPProxies.Exceptions;
using Core.Shared.DMPProxies.Services;
using Core.Shared.Interfaces.Checks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models;
using Rendario.Applications.Common.Logging;
using JalsaFen.Core.Utilities.Dispose;
using DMPHttpClientv2 = Core.Shared.DMPProxies.Services.DMPHttpClientv2;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.StartupChecks
{
	/// <summary>
	/// Helper to run startup check for the DMP.
	/// </summary>
	public class DMPStartupCheckHelper : IDMPStartupCheckHelper
	{
		private static ILogMessage Log { get; } = new LogMessage(Constants.OriginatorId, typeof(DMPStartupCheckHelper));

		/// <summary>
		/// Checks whether DMP is reachable.
		/// </summary>
		/// <returns>True if DMP is available.</returns>
		public bool DMPIsReachable(IDMPActivityEntities? dmpActivityEntities = null)
		{
			DMPHttpClientv2? client = null;
			
			// client stays null when entities are injected, so only a client created here is
			// disposed.
			if (dmpActivityEntities == null)
			{
				client = new DMPHttpClientv2();
				dmpActivityEntities = new DMPActivityEntities(DMPGeneralSettings.AggregatorURL, DMPGeneralSettings.ActivitiesURL, client);
			}
			
			try
			{
				// Blocking on Result wraps failures in an AggregateException, which is why the
				// authorization filter also inspects InnerException.
				Folder folder = dmpActivityEntities.Folders.GetAllFoldersAsync(accessToken: "accessToken", scopes: null, describe: true, name: null, skip: null, top: null).Result;
				return (folder != null);
			}
			catch (Exception e) when (e is DMPAuthorizationException || e.InnerException is DMPAuthorizationException)
			{
				return true; // all good, we received 401 or 403
			}
			catch (Exception e)
			{
				// Only the inner exception message is logged, so this may print nothing after the
				// prefix.
				Log.Developer2.Warning("DMP is not reachable " + e.InnerException?.Message);
				return false;
			}
			finally
			{
				client.TryDispose();
			}
		}
	}
}
