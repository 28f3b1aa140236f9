namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common.Quantities;
    using Rendario.XT.Common.gen;
    using Rendario.XT.Instrument.gen;

    /// <summary>
    /// Defines the vacuum ion getter pump.
    /// </summary>  
    internal class Igp : ObjectModelObject, IVacuumIgp
    {
        private readonly VacuumIgp igp;

        /// <summary>
        /// Only the ON state counts as on; every other ion getter pump state reports false.
        /// </summary>
        private readonly ActualValueReport<bool, VacuumIgpState> isOnStateReport;

        /// <summary>
        /// The raw pressure is a double wrapped into a Pressure quantity; its unit follows the
        /// Pressure(double) constructor.
        /// </summary>
        private readonly ActualValueReport<Pressure, double> pressure;

        /// <summary>
        /// Initializes a new instance of the <see cref="Igp"/> class.
        /// </summary>
        /// <param name="omObject">
        /// The observable object from the object model.
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        public Igp(RendarioObjectmodelObject omObject, string name)
            : base(omObject, name)
        {
            this.igp = this.GetOMObject<VacuumIgp>();
            // Both reports listen to the same ApplicationFunctionChanged event, so state and
            // pressure refresh together on any pump change.
            this.isOnStateReport = new ActualValueReport<bool, VacuumIgpState>(
                () =>
                    {
                        VacuumIgpState state;
                        this.igp.GetState(out state);
                        return state;
                    },
                state => VacuumIgpState.ON == state,
                handler => this.igp.ApplicationFunctionChanged += handler,
                handler => this.igp.ApplicationFunctionChanged -= handler);

            this.pressure = new ActualValueReport<Pressure, double>(
                () =>
                    {
                        double p;
                        this.igp.GetPressure(out p);
                        return p;
                    },
                p => new Pressure(p),
                handler => this.igp.ApplicationFunctionChanged += handler,
                handler => this.igp.ApplicationFunctionChanged -= handler);
        }

        /// <summary>
        /// The name of the object represented by this wrapper class.
        /// </summary>
        public string Name
        {
            get
            {
                return this.ObjectName;
            }
        }

        /// <summary>
        /// Gets whether the IGP is on.
        /// </summary>
        public IActualValue<bool> IsOn
        {
            get
            {
                return this.isOnStateReport;
            }
        }

        /// <summary>
        /// Gets the current pressure of this vacuum pump.
        /// </summary>
        public IActualValue<Pressure> Pressure
        {
            get
            {
                return this.pressure;
            }
        }

        #region static method

        /// <summary>
        /// Checks <paramref name="omObject"/> is compatible with the VacuumIonGetterPump type.
        /// </summary>
        /// <param name="omObject">
        /// The observable object model object to check.
        /// </param>
        /// <returns>
        /// Returns <c>true</c> if the argument is of type VacuumIonGetterPump.
        /// </returns>
        public static bool CheckType(RendarioObjectmodelObject omObject)
        {
            // Lets the caller check compatibility before construction, since GetOMObject expects a
            // VacuumIgp.
            return omObject is VacuumIgp;
        }

        #endregion
    }
}
