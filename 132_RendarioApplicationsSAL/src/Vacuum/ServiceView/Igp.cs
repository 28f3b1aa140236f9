/*
 * Wraps an object-model VacuumIgp as IVacuumIgp. The constructor fetches the underlying object
 * once and then builds two ActualValueReport instances. Each report gets a reader that queries the
 * instrument, a converter to the public type, and its add and remove handler callbacks. IsOn and
 * Pressure hand those reports out directly.
 */
using Rendario.Applications.SAL.Exceptions;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Vacuum;
using Common;
using xTInstrument;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    internal partial class Igp : ObjectModelObject, IVacuumIgp
    {
        private readonly xTInstrument.VacuumIgp igp;
        private readonly ActualValueReport<bool, xTInstrument.VacuumIgpState> isOnStateReport;
        private readonly ActualValueReport<Common.Quantities.Pressure, double> pressure;

        public Igp(RendarioObjectmodelObject omObject, string name) : base(omObject, name)
        {
            igp = GetOMObject<xTInstrument.VacuumIgp>();
            // Only VacuumIgpStateOn maps to true, and any other state reads as false.
            isOnStateReport = new ActualValueReport<bool, xTInstrument.VacuumIgpState>(
                () => ReadState(),
                state => xTInstrument.VacuumIgpState.VacuumIgpStateOn == state,
                AddIsOnHandler,
                RemoveIsOnHandler);

            pressure = new ActualValueReport<Common.Quantities.Pressure, double>(
                () => ReadPressure(),
                p => new Common.Quantities.Pressure(p),
                AddPressureHandler,
                RemovePressureHandler);
        }

        public string Name => this.ObjectName;
        public IActualValue<bool> IsOn => isOnStateReport;
        public IActualValue<Common.Quantities.Pressure> Pressure => pressure;

        public static bool CheckType(RendarioObjectmodelObject omObject)
        {
            return omObject is xTInstrument.VacuumIgp;
        }

        private xTInstrument.VacuumIgpState ReadState()
	{
		// Initialised to default because GetState takes it by ref, which requires a definitely
		// assigned variable.
		xTInstrument.VacuumIgpState result = default;

		((xTInstrument.IVacuumIgp)igp).GetState(ref result);
		return result;
	}

        private double ReadPressure()
	{
		// No initial value is needed because GetPressure takes it as out.
		double result;

		((xTInstrument.IVacuumIgp)igp).GetPressure(out result);
		return result;
	}
    }
}
