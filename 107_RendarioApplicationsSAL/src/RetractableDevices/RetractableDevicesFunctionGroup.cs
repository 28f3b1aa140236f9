/*
 * Exposes the retractable devices through one manager that is created in the constructor.
 * SalLogger.Create receives the session and the fixed object-model name. No exception is caught
 * here, so a failure to create the manager escapes the constructor.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;


namespace Rendario.Applications.SAL.RetractableDevices
{
    public class RetractableDevicesFunctionGroup : FunctionGroup, IRetractableDevices
    {
        public const string retractableDeviceObjectModelName = "Instrument.RetractableDevices";

        private IRetractableDeviceManager retractableDeviceManager;

        
        public RetractableDevicesFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            retractableDeviceManager = Rendario.Applications.SAL.SalLogger.Create<RetractableDeviceManager, IRetractableDeviceManager>(new object[] { sessionInfo, retractableDeviceObjectModelName } );
        }

        public IRetractableDeviceManager RetractableDeviceManager
        {
            get{ return retractableDeviceManager; }
        }
    }
}
