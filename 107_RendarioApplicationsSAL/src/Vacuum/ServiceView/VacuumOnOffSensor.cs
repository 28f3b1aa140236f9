/*
 * Service view sensor, such as the lid sensor in Model, whose on/off state is kept in one actual
 * value.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    public class VacuumOnOffSensor : ServiceViewElement, IVacuumOnOffSensor
    {
        ActualValueDefault<VacuumSensorOnOffState> actualValue;
        public VacuumOnOffSensor(string name)
            : base(name)
        {
            actualValue = new ActualValueDefault<VacuumSensorOnOffState>();
        }

        /// <summary>
        /// current state of the sensor 
        /// </summary>
        public IActualValue<VacuumSensorOnOffState> State
        {
            get { return actualValue; }
        }

        /// <summary>
        /// Same object as State, exposed concretely inside the assembly so its value can be set.
        /// </summary>
        internal ActualValueDefault<VacuumSensorOnOffState> ActualValue
        {
            get
            {
                return actualValue;
            }
        }
    }
}
