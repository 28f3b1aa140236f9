using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.RetractableDevices
{
    /// <summary>
    /// SAL function group for doing tasks related to Retractable Devices
    /// </summary>
    public class RetractableDevicesFunctionGroup : FunctionGroup, IRetractableDevices
    {
        private IRetractableDeviceManager retractableDeviceManager;

        /// <summary>
        /// The name of the retractable device in the XT object model
        /// </summary>
        public const string retractableDeviceObjectModelName = "Instrument.RetractableDevices";

        /// <summary>
        /// Creates the function group.
        /// </summary>
        public RetractableDevicesFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            // The manager is built once here against the fixed RetractableDevices node. Initialize
            // adds nothing further.
            this.retractableDeviceManager = SalLogger.Create<RetractableDeviceManager, IRetractableDeviceManager>(sessionInfo, retractableDeviceObjectModelName);
        }

        /// <inheritdoc />
        protected override void Initialize()
        {             
        }

        #region IRetractableDevices members

        /// <inheritdoc />
        public IRetractableDeviceManager RetractableDeviceManager
        {
            get { return this.retractableDeviceManager; }
        }
        #endregion
    }
}
