/*
 * Service view pressure gauge that holds a pressure and a gauge state as actual values, both
 * preset at construction rather than left empty.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    public class VacuumPressureGauge : ServiceViewElement, IVacuumPressureGauge
    {
        protected ActualValueDefault<Pressure> pressure;
        protected ActualValueDefault<VacuumGaugeState> state;

        public VacuumPressureGauge(string name)
            : base(name)
        {
            pressure = new ActualValueDefault<Pressure>();
            state = new ActualValueDefault<VacuumGaugeState>();
            // Initial readings are pressure 1e-6 and state Regulating, and they hold until
            // something sets new values.
            pressure.SetValue(new Pressure(1e-6));
            state.SetValue(VacuumGaugeState.Regulating);
        }

        public IActualValue<Pressure> Pressure
        {
            get { return pressure; }
        }

        public IActualValue<VacuumGaugeState> State
        {
            get { return state; }
        }
    }
}
