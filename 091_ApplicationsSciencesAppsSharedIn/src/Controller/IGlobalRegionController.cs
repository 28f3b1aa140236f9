/*
 * Defines the controller contract: four notification events, a settable CanGoToMainWindow flag,
 * and three calls that raise those events. GlobalRegionController implements it, raising
 * CanGoToMainWindowChanged on every set.
 */
using System;
using Applications.SciencesAppsShared.InfrastructureWpf.Events;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Controller
{
	public interface IGlobalRegionController
	{
		event EventHandler CanGoToMainWindowChanged;
		event EventHandler OnInitializationDoneChanged;
		event EventHandler OnInitializationAborteChanged;
		event EventHandler<GlobalRegionInteractionEvents> OnInteractionChanged;

		bool CanGoToMainWindow { get;set;}
		void ChecksPassed();
		void AbortInitialization();
		void RequestInteraction(bool interactionRequested);
	}
}
