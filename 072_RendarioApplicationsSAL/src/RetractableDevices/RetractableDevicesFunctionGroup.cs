/*
 * Function group for retractable devices. Its constructor creates the device manager for the
 * Instrument.RetractableDevices object, so all device discovery happens when the group is built.
 * The RetractableDeviceManager property returns that single instance.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.RetractableDevices
{
    public class RetractableDevicesFunctionGroup : FunctionGroup, IRetractableDevices
    {
        #region Private Members

        private IRetractableDeviceManager retractableDeviceManager;

        #endregion

        #region Constructor & Destructor

        public RetractableDevicesFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            this.retractableDeviceManager = SalLogger.Create<RetractableDeviceManager, IRetractableDeviceManager>(sessionInfo,
                retractableDeviceObjectModelName);
        }

        #endregion

        #region Implementation of FunctionGroup

        /// <summary>
        /// Nothing to initialise, because the manager is already created in the constructor.
        /// </summary>
        protected override void Initialize()
        {
        }

        #endregion

        #region Implementation of retractable devices

        public IRetractableDeviceManager RetractableDeviceManager
        {
            get
            {
                return this.retractableDeviceManager;
            }
        }
        #endregion //Implementation of retractable devices

        #region private helpers

        /// <summary>
        /// Root object-model name passed to the manager; each device's name is built by appending a
        /// child name to it.
        /// </summary>
        public const string retractableDeviceObjectModelName = "Instrument.RetractableDevices";

        #endregion
    }
}
