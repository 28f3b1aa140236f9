/*
 * Reports whether the platform has any status node outside the normal state. OMObjectSystemStatus
 * scans the object-model SystemStatus collection on demand. When a node's status changes, it
 * rescans and raises its event with the new overall flag. SystemStatus creates one such object per
 * instance, subscribes to it in its constructor, and re-raises the flag with itself as sender.
 */
using Rendario.XT.Instrument.gen;
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Instrument;

namespace Rendario.Applications.SAL.InstrumentServices
{
	public class OMObjectSystemStatus : ObjectModelObject
	{
		const string DETECTORS_NODE_NAME = "Detectors";

		Dictionary<string, DetectorType> statusNodeToDetectorTypeMapper;

		private void StatusOnOnNodeStatusChanged(int nodeid, ModuleStatus status)
		{
			if (platformAlarmErrorPresentChanged != null)
			{
				// The node id and status are ignored; the whole collection is rescanned, so the
				// event carries the platform-wide result and not the changed node's status.
				platformAlarmErrorPresentChanged(this, new Rendario.EventArgs<bool>(this.xTPlatformAlarmErrorPresent()));
			}
		}

		public event EventHandler<Rendario.EventArgs<bool>> platformAlarmErrorPresentChanged;

		public event EventHandler<Rendario.EventArgs<bool>> PlatformAlarmErrorPresentChanged
		{
			add
			{
				platformAlarmErrorPresentChanged += value;
			}
			remove
			{
				platformAlarmErrorPresentChanged -= value;
			}
		}

		internal bool xTPlatformAlarmErrorPresent()
		{
			Rendario.XT.Instrument.gen.ISystemStatus systemStatus = (Rendario.XT.Instrument.gen.ISystemStatus)OMObject;
			bool existsError = false;
			// Stops at the first node that is not Normal; an empty collection yields false.
			foreach (object o in systemStatus)
			{
				// Each enumerated item is cast to StatusNode, so an element of another type would
				// throw InvalidCastException.
				StatusNode nodeStatus = (StatusNode)o;
				if (nodeStatus.Status != ModuleStatus.Normal)
				{
					existsError = true;
					break;
				}

			} // end of loop over all nodes 
			LogObjectModelMethodCall("SystemStatus xTPlatformAlarmPresent: " + existsError.ToString());
			return existsError;
		}

	} // End class OMObjectSystemStatus



    public class SystemStatus : ISystemStatus, IIsAvailable
    {
        private const string instrumentInfoObjectModelName = "Instrument.Service.SystemStatus";
        /// <summary>
        /// Each SystemStatus owns its own object and subscribes its own handler to it.
        /// </summary>
        private OMObjectSystemStatus systemStatus;

        public SystemStatus(ISessionInformation sessionInfo)
        {
            systemStatus = new OMObjectSystemStatus(sessionInfo, instrumentInfoObjectModelName);
			systemStatus.PlatformAlarmErrorPresentChanged += new EventHandler<Rendario.EventArgs<bool>>(systemStatus_PlatformAlarmErrorPresentChanged);
		}

        public DetectorType[] AvailableDetectorTypes
        {
            get { return systemStatus.GetAvailableDetectorTypes(); }
        }

        public bool PlatformAlarmErrorPresent
        {
            get { return systemStatus.xTPlatformAlarmErrorPresent(); }
        }


        public event EventHandler<Rendario.EventArgs<bool>> PlatformAlarmErrorPresentChanged;

        public bool IsAvailable
        {
            get { return systemStatus.IsAvailable; }
        }

        void systemStatus_PlatformAlarmErrorPresentChanged(object sender, EventArgs<bool> e)
        {
            // Copied to a local first, so a handler removed between the check and the call cannot
            // lead to a null invocation.
            EventHandler<Rendario.EventArgs<bool>> handler = PlatformAlarmErrorPresentChanged;
            if (null != handler) handler(this, e);
        }
    }
}
