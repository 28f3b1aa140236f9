/*
 * Turbo pump service view element that adds a pump state value and a speed percentage to the
 * inherited on/off value.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    public class Tmp : PumpDefault, IVacuumTmp, IVacuumTurboPump
    {
        protected ActualValueDefault<VacuumTurboPumpState> actualDefaultState;
        protected ActualValueDefault<int> actualDefaultPercentage;

        /// <summary>
        /// ctor
        /// </summary>
        public Tmp(string name)
            : base(name)
        {
            actualDefaultState = new ActualValueDefault<VacuumTurboPumpState>();
            actualDefaultPercentage = new ActualValueDefault<int>();
        }

        public IActualValue<VacuumTurboPumpState> State
        {
            get { return actualDefaultState; }
        }

        public IActualValue<int> SpeedPercentage
        {
            get { return actualDefaultPercentage; }
        }

        /// <summary>
        /// StandByMode, FanIsOn and SpeedReady all return the inherited object that backs IsOn.
        /// These four properties therefore always read one shared value, and setting any one of
        /// them sets them all.
        /// </summary>
        public IActualValue<bool> StandByMode
        {
            get { return actualValue; }
        }

        public IActualValue<bool> FanIsOn
        {
            get { return actualValue; }
        }

        public IActualValue<bool> SpeedReady
        {
            get { return actualValue; }
        }
    }
}
