/*
 * Exposes system status through ISystemStatus by delegating each of its three properties to one
 * OMObjectSystemStatus that the constructor creates for a fixed object-model name. Detector types,
 * the platform alarm flag and availability are read from that object on every access rather than
 * stored here.
 */
namespace Rendario.Applications.SAL.InstrumentServices
{
    using System;

    using Rendario.Applications.SAL.Infrastructure;

    public class SystemStatus : ISystemStatus
    {
        private const string instrumentInfoObjectModelName  = "Instrument.Service.SystemStatus";
        /// <summary>
        /// Each SystemStatus owns its own object.
        /// </summary>
        private OMObjectSystemStatus systemStatus;

        public SystemStatus(ISessionInformation sessionInfo)
        {
            // The object is created eagerly, so it exists before any property is read; no other
            // code here assigns the field, so it stays non-null afterwards.
            systemStatus = new OMObjectSystemStatus(sessionInfo, instrumentInfoObjectModelName);
        }

        public event EventHandler<Rendario.EventArgs<bool>> PlatformAlarmErrorPresentChanged;        

        public DetectorType[] AvailableDetectorTypes
        {
            get
            {
                return systemStatus.GetAvailableDetectorTypes();
            }
        }

        public bool PlatformAlarmErrorPresent
        {
            get
            {
                return systemStatus.xTPlatformAlarmErrorPresent();
            }
        }

        public bool IsAvailable
        {
            get
            {
                return systemStatus.IsAvailable;
            }
        }

        private void systemStatus_PlatformAlarmErrorPresentChanged(object sender, EventArgs<bool> e)
        {
            EventHandler<EventArgs<bool>> handler = this.PlatformAlarmErrorPresentChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
