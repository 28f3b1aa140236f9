/*
 * Turns method calls into events for subscribers. RequestInteraction raises OnInteractionChanged
 * carrying its flag, AbortInitialization raises the abort event, and ChecksPassed sets
 * CanGoToMainWindow before raising the done event. The only state is the CanGoToMainWindow flag,
 * whose setter notifies on every assignment, even when the value is unchanged.
 */
using System;
using Applications.SciencesAppsShared.InfrastructureWpf.Behaviors;
using Applications.SciencesAppsShared.InfrastructureWpf.Events;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Controller
{
	public class GlobalRegionController : IGlobalRegionController
	{
		bool canGoToMainWindow;

		public event EventHandler CanGoToMainWindowChanged;
		public event EventHandler OnInitializationDoneChanged;
		public event EventHandler OnInitializationAborteChanged;
		public event EventHandler<GlobalRegionInteractionEvents> OnInteractionChanged;

		public void RequestInteraction(bool interactionRequested)
		{
			OnInteractionChanged?.Invoke(this, new GlobalRegionInteractionEvents(interactionRequested));
		}

		public void AbortInitialization()
		{
			OnInitializationAborteChanged?.Invoke(this, EventArgs.Empty);
		}

		public void ChecksPassed()
		{
			// Set first, so CanGoToMainWindowChanged fires before OnInitializationDoneChanged and
			// done-handlers already read true.
			CanGoToMainWindow = true;
			OnInitializationDoneChanged?.Invoke(this, EventArgs.Empty);
		}

		public bool CanGoToMainWindow
		{
			get { return canGoToMainWindow;}
			set
			{
				canGoToMainWindow = value;
				CanGoToMainWindowChanged?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
