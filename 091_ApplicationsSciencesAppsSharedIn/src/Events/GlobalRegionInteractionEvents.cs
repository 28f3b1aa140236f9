/*
 * Event arguments carrying one immutable boolean, fixed at construction, that tells handlers
 * whether interaction was requested. RequestInteraction passes its argument straight in.
 */
using System;
using System.Windows.Threading;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Events
{
	public class GlobalRegionInteractionEvents : EventArgs
	{
		private readonly bool isInteractionRequired;

		public GlobalRegionInteractionEvents(bool isInteractionRequired)
		{
			this.isInteractionRequired = isInteractionRequired;
		}

		public bool IsInteractionRequired{ get { return this.isInteractionRequired; } }
	}
}
