/*
 * Named service-view valve whose state lives in one ActualValueDefault. The public State gives a
 * read-only view, and the internal ActualValue exposes the same object so code in this assembly
 * can change it.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    public class ValveDefault : ServiceViewElement, IVacuumValve
    {
        private ActualValueDefault<VacuumValveState> actualValue;

        public IActualValue<VacuumValveState> State { get { return actualValue; } }
        internal ActualValueDefault<VacuumValveState> ActualValue { get { return actualValue; } }

        public ValveDefault(string name)
            : base(name)
        {
            actualValue = new ActualValueDefault<VacuumValveState>();
        }
    }
}
