/*
 * Exposes the retractable device manager for the fixed object model node
 * Instrument.RetractableDevices. The manager, and with it all device discovery, is created once in
 * the constructor, and the property always returns that same instance.
 */
namespace Rendario.Applications.SAL.RetractableDevices
{
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// Provides interface IRetractableDevices to access retractable devices.
    /// </summary>
    public class RetractableDevicesFunctionGroup : FunctionGroup, IRetractableDevices
    {
        private IRetractableDeviceManager retractableDeviceManager;

        public const string retractableDeviceObjectModelName = "Instrument.RetractableDevices";

        public RetractableDevicesFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            retractableDeviceManager = SalLogger.Create<RetractableDeviceManager, IRetractableDeviceManager>(sessionInfo, retractableDeviceObjectModelName);
        }

        /// <summary>
        /// Empty, because all setup already happens in the constructor.
        /// </summary>
        protected override void Initialize()
        {
        }

        public IRetractableDeviceManager RetractableDeviceManager
        {
            get { return this.retractableDeviceManager; }
        }
    }
}
