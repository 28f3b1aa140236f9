/*
 * Service view device, such as the lid lift, whose on/off state is kept in one actual value.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    public class VacuumOnOffDevice : ServiceViewElement, IVacuumOnOffDevice
    {
        ActualValueDefault<VacuumOnOffDeviceState> actualValue;
        public VacuumOnOffDevice(string name)
            : base(name)
        {
            actualValue = new ActualValueDefault<VacuumOnOffDeviceState>();

        }

        /// <summary>
        /// current state of the service device
        /// </summary>
        public IActualValue<VacuumOnOffDeviceState> State
        {
            get { return actualValue; }
        }

        /// <summary>
        /// Same object as State but typed concretely, so code in this assembly, such as
        /// VacuumFunctionGroup's lid lift handler, can call SetValue on it.
        /// </summary>
        internal ActualValueDefault<VacuumOnOffDeviceState> ActualValue
        {
            get
            {
                return actualValue;
            }
        }
    }
}
