/*
 * Function group exposing retractable devices. The constructor creates one
 * RetractableDeviceManager for the Instrument.RetractableDevices node, which enumerates its
 * devices at that moment. The property then hands out that same instance for the group's lifetime.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.RetractableDevices
{
    /// <summary>
    /// Class defining the available functions concerning the retractable devices
    /// </summary>
    public class RetractableDevicesFunctionGroup : FunctionGroup, IRetractableDevices
    {
        public const string retractableDeviceObjectModelName = "Instrument.RetractableDevices";
        public RetractableDevicesFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            retractableDeviceManager = SalLogger.Create<RetractableDeviceManager, IRetractableDeviceManager>(sessionInfo, retractableDeviceObjectModelName);            
        }

        /// <summary>
        /// Empty because all setup is done in the constructor.
        /// </summary>
        protected override void Initialize()
        {
        }

        public IRetractableDeviceManager RetractableDeviceManager
        {
            get { return retractableDeviceManager; }
        }
        
        private IRetractableDeviceManager retractableDeviceManager;
    }
}
