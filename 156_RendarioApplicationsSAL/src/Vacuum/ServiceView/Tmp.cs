using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Vacuum;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    /// <summary>
    /// Defines the vacuum turbo pump.
    /// </summary>  
    internal class Tmp : ObjectModelObject, IVacuumTmp
    {
        #region member

        /// <summary>
        /// Handle to the object model turbo pump, fetched once in the constructor; every report
        /// below reads through it.
        /// </summary>
        private readonly VacuumTurboPump tmp;

        /// <summary>
        /// Reduces the raw pump state to a flag: only Running counts as on, so StandBy, Off and
        /// Error all report false.
        /// </summary>
        private readonly ActualValueReport<bool, Rendario.XT.Instrument.gen.VacuumTurboPumpState> isOnStateReport;

        /// <summary>
        /// Unlike isOnStateReport, this keeps the full state, mapped into the service enum by
        /// ConvertStateDictionary.
        /// </summary>
        private readonly ActualValueReport<VacuumTurboPumpState, Rendario.XT.Instrument.gen.VacuumTurboPumpState> stateReport;

        private readonly ActualValueReport<int, int> speedPercentage;

        private readonly ActualValueReport<bool, bool> standByMode;

        private readonly ActualValueReport<bool, bool> fanIsOn;

        private readonly ActualValueReport<bool, bool> speedReady;

        /// <summary>
        /// Maps object model states to service states; Running becomes On. A raw state missing from
        /// this table is reported as Error by ConvertStateDictionary.
        /// </summary>
        private readonly Dictionary<Rendario.XT.Instrument.gen.VacuumTurboPumpState, VacuumTurboPumpState> turboPumpStateDictionary =
            new Dictionary<Rendario.XT.Instrument.gen.VacuumTurboPumpState, VacuumTurboPumpState>
            {
                { Rendario.XT.Instrument.gen.VacuumTurboPumpState.Error, VacuumTurboPumpState.Error },
                { Rendario.XT.Instrument.gen.VacuumTurboPumpState.Off, VacuumTurboPumpState.Off },
                { Rendario.XT.Instrument.gen.VacuumTurboPumpState.StandBy, VacuumTurboPumpState.StandBy },
                { Rendario.XT.Instrument.gen.VacuumTurboPumpState.Running, VacuumTurboPumpState.On }
            };

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Tmp"/> class.
        /// </summary>
        /// <param name="omObject">
        /// The observable object from the object model.
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        public Tmp(RendarioObjectmodelObject omObject, string name) 
            : base(omObject, name)
        {
            this.tmp = this.GetOMObject<VacuumTurboPump>();
            // All six reports subscribe to the same ApplicationFunctionChanged event, so any
            // change on the pump refreshes every value, not just the one that moved.
            this.isOnStateReport = new ActualValueReport<bool, Rendario.XT.Instrument.gen.VacuumTurboPumpState>(
                () =>
                    {
                        Rendario.XT.Instrument.gen.VacuumTurboPumpState state;
                        // GetState fills the value through an out parameter, so each read is a
                        // fresh call on the pump rather than a cached value.
                        this.tmp.GetState(out state);
                        return state;
                    },
                state => Rendario.XT.Instrument.gen.VacuumTurboPumpState.Running == state,
                handler => this.tmp.ApplicationFunctionChanged += handler,
                handler => this.tmp.ApplicationFunctionChanged -= handler);

            this.stateReport = new ActualValueReport<VacuumTurboPumpState, Rendario.XT.Instrument.gen.VacuumTurboPumpState>(
                () =>
                    {
                        Rendario.XT.Instrument.gen.VacuumTurboPumpState state;
                        this.tmp.GetState(out state);
                        return state;
                    },
                this.ConvertStateDictionary,
                handler => this.tmp.ApplicationFunctionChanged += handler,
                handler => this.tmp.ApplicationFunctionChanged -= handler);

            // The speed is passed through unchanged; the 0 to 100 range stated on SpeedPercentage
            // is whatever the pump reports and is not clamped here.
            this.speedPercentage = new ActualValueReport<int, int>(
                () =>
                    {
                        int sPercentage;
                        this.tmp.GetSpeedPercentage(out sPercentage);
                        return sPercentage;
                    },
                sPercentage => sPercentage,
                handler => this.tmp.ApplicationFunctionChanged += handler,
                handler => this.tmp.ApplicationFunctionChanged -= handler);

            this.standByMode = new ActualValueReport<bool, bool>(
                () =>
                    {
                        bool standByMode;
                        this.tmp.GetStandByMode(out standByMode);
                        return standByMode;
                    },
                sByMode => sByMode,
                handler => this.tmp.ApplicationFunctionChanged += handler,
                handler => this.tmp.ApplicationFunctionChanged -= handler);

            this.fanIsOn = new ActualValueReport<bool, bool>(
                () =>
                    {
                        bool fanIsOn;
                        this.tmp.GetFanIsOn(out fanIsOn);
                        return fanIsOn;
                    },
                fIsOn => fIsOn,
                handler => this.tmp.ApplicationFunctionChanged += handler,
                handler => this.tmp.ApplicationFunctionChanged -= handler);

            // Reuses the pass-through lambda shape of fanIsOn; the value is a plain bool with no
            // conversion.
            this.speedReady = new ActualValueReport<bool, bool>(
                () =>
                    {
                        bool speedReady;    
                        this.tmp.GetSpeedReady(out speedReady);
                        return speedReady;
                    },
                fIsOn => fIsOn,
                handler => this.tmp.ApplicationFunctionChanged += handler,
                handler => this.tmp.ApplicationFunctionChanged -= handler);
        }

        #region property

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
        /// Gets whether the turbo pump is on.
        /// </summary>
        public IActualValue<bool> IsOn
        {
            get
            {
                return this.isOnStateReport;
            }
        }

        /// <summary>
        /// Gets the vacuum turbo pump state.
        /// </summary>
        public IActualValue<VacuumTurboPumpState> State
        {
            get
            {
                return this.stateReport;
            }
        }

        /// <summary>
        ///  Gets the turbo speed in percent. 0: minimum speed, 100: maximum speed.
        /// </summary>
        public IActualValue<int> SpeedPercentage
        {
            get
            {
                return this.speedPercentage;
            }
        }

        /// <summary>
        /// Gets the turbo Stand By Mode.
        /// </summary>
        public IActualValue<bool> StandByMode
        {
            get
            {
                return this.standByMode;
            }
        }

        /// <summary>
        /// Gets True if the fan is on.
        /// </summary>
        public IActualValue<bool> FanIsOn
        {
            get
            {
                return this.fanIsOn;
            }
        }

        /// <summary>
        /// Gets True if the Actual speed is ready to operate
        /// </summary>
        public IActualValue<bool> SpeedReady
        {
            get
            {
                return this.speedReady;
            }
        }

        #endregion
        #region static method

        /// <summary>
        /// Checks <paramref name="omObject"/> is compatible with the VacuumTurboPump type.
        /// </summary>
        /// <param name="omObject">
        /// The observable object model object to check.
        /// </param>
        /// <returns>
        /// Returns <c>true</c> if the argument is of type VacuumTurboPump.
        /// </returns>
        public static bool CheckType(RendarioObjectmodelObject omObject)
        {
            // Used to decide whether an object model object can be wrapped by this class before
            // the constructor calls GetOMObject.
            return omObject is VacuumTurboPump;
        }

        #endregion

        /// <summary>
        /// Converts the object model turbo pump state into the service state.
        /// </summary>
        /// <param name="state">
        /// The object model state.
        /// </param>
        /// <returns>
        /// The converted state.
        /// </returns>
        private VacuumTurboPumpState ConvertStateDictionary(Rendario.XT.Instrument.gen.VacuumTurboPumpState state)
        {
            // The Error default matters: TryGetValue writes default(VacuumTurboPumpState) to the
            // out value when the key is missing, so the Error set here is overwritten rather than
            // kept.
            VacuumTurboPumpState convertedState = VacuumTurboPumpState.Error;
            // Because of that overwrite, an unmapped state yields the enum's default member, which
            // is Error only if Error is that member.
            this.turboPumpStateDictionary.TryGetValue(state, out convertedState);
            return convertedState;
        }
    }
}
