/*
 * Service view of a vacuum Igp that reports whether it is on and what its pressure is. The
 * constructor fetches the VacuumIgp object once. It then wraps each value in an ActualValueReport
 * built from four parts: a reader, a converter to the public type, and add and remove delegates
 * for the matching gen event. The properties return these reports. CheckType tells whether an
 * object-model object is a VacuumIgp.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    internal class Igp : ObjectModelObject, IVacuumIgp
    {
        private readonly VacuumIgp igp;
        private readonly ActualValueReport<bool, VacuumIgpState> isOnStateReport;
        private readonly ActualValueReport<Rendario.Common.Quantities.Pressure, double> pressure;

        public Igp(Rendario.XT.Common.gen.RendarioObjectmodelObject omObject, string name) : base(omObject, name)
        {
            this.igp = base.GetOMObject<VacuumIgp>();
            // IsOn is true only for vacuumigpOn; any other state returned by GetState reads as
            // false.
            this.isOnStateReport = new ActualValueReport<bool, VacuumIgpState>(() =>
            {
                // GetState fills the state through a ref parameter, so the variable is first set
                // to its default to satisfy definite assignment.
                VacuumIgpState state = default(VacuumIgpState);
                this.igp.GetState(ref state);
                return state;
            }, state => (VacuumIgpState.vacuumigpOn == state),
            handler => this.igp.OnStateValueChanged += handler,
            handler => this.igp.OnStateValueChanged -= handler);

            // The event lambdas leave attaching and detaching on OnPressureValueChanged to the
            // report.
            this.pressure = new ActualValueReport<Rendario.Common.Quantities.Pressure, double>(() =>
            {
                double p;
                // GetPressure fills p through an out parameter, and the converter below wraps the
                // raw double in a Pressure quantity.
                this.igp.GetPressure(out p);
                return p;
            }, p => (new Rendario.Common.Quantities.Pressure(p)),
            handler => this.igp.OnPressureValueChanged += handler,
            handler => this.igp.OnPressureValueChanged -= handler);
        }

        public string Name
        {
            get
            {
                return ObjectName;
            }
        }

        public IActualValue<bool> IsOn
        {
            get
            {
                return isOnStateReport;
            }
        }

        public IActualValue<Rendario.Common.Quantities.Pressure> Pressure
        {
            get
            {
                return pressure;
            }
        }

        /// <summary>
        /// Returns true only when the object is a VacuumIgp, the type the constructor fetches
        /// through GetOMObject.
        /// </summary>
        public static bool CheckType(Rendario.XT.Common.gen.RendarioObjectmodelObject omObject)
        {
            return (omObject is VacuumIgp);
        }
    }
}
