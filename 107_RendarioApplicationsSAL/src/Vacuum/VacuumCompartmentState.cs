/*
 * Simulated vacuum compartments. VaccuumCompartmentSimulator owns a state simulator, a pressure
 * simulator and pump and vent actions; starting an action blocks while the pressure is stepped
 * toward its target, then sets the final state, and each state change recomputes which of pump and
 * vent can start. The valve-connected subclass sets its pumped state from a linked valve,
 * reporting Error whenever that valve is not Closed, and re-checks it when the valve changes.
 * LoadlockCompartment adds access valves, lid lift actions and a rough-pump flag kept in
 * VacuumAndWaferExchangeSimulation. All timing uses Thread.Sleep on the caller's thread.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System.Threading;
using Rendario.Applications.SAL.Vacuum.ServiceView;
using Rendario.Common.Metadata;
namespace Rendario.Applications.SAL.Vacuum
{
    public class VacuumCompartmentStateSimulator : IsAvailableDefault, IVacuumCompartmentState
    {
        private readonly SpecimenExchangeMechanism loaderType;
        public event EventHandler<EventArgs<VacuumCompartmentState>> ActualValueChanged;
        private VacuumCompartmentState vacuumCompartmentState;

        public VacuumCompartmentStateSimulator(SpecimenExchangeMechanism loaderType, VacuumCompartmentState initialState)
            : base()
        { 
            this.loaderType = loaderType;
            this.vacuumCompartmentState = initialState;
        }
        #region IActualValue members

        public VacuumCompartmentState ActualValue
        {
            get { return vacuumCompartmentState; }
            // Only assembly code sets the state; ActualValueChanged fires only when the value
            // differs from the current one.
            internal set
            {
                if (vacuumCompartmentState != value)
                {
                    vacuumCompartmentState = value;
                    EventHandler<EventArgs<VacuumCompartmentState>> localActualValueChanged = ActualValueChanged;
                    if (null != localActualValueChanged)
                    {
                        localActualValueChanged(this, new EventArgs<VacuumCompartmentState>(vacuumCompartmentState));
                    }
                }
            }
        }
        #endregion

    }

    public class PressureSimulator : IsAvailableDefault, IVacuumCompartmentPressure
    {
        public event EventHandler<EventArgs<Pressure>> ActualValueChanged;
        private Pressure pressure;
        /// <summary>
        /// Passed as the second argument to Pressure.CompareTo; the setter stores and announces a
        /// new pressure only when that comparison is nonzero.
        /// </summary>
        private double PressureChangeSensitivity = 1.0;

        public PressureSimulator(Pressure initialPressure)
            : base()
        {
            this.pressure = initialPressure;
        }

        #region IActualValue members

        public Pressure ActualValue
        {
            get { return pressure; }
            internal set
            {
                if (pressure.CompareTo(value, PressureChangeSensitivity) != 0)
                {
                    pressure = value;
                    EventHandler<EventArgs<Pressure>> localActualValueChanged = ActualValueChanged;
                    if (null != localActualValueChanged)
                    {
                        localActualValueChanged(this, new EventArgs<Pressure>(pressure));
                    }
                }
            }
        }
        internal void PressureChange(double target, int totalTimeInMS, uint steps)
        {
            // Splits the remaining distance into steps + 1 equal increments. Example: from
            // 0.000002 to 101000 with steps 4 and 1000 ms, diff is about 20200 and timePerStep
            // 200, and the loop runs five times, ending at the target after about 1000 ms.
            double diff = (target - ActualValue) / (steps + 1);
            // Integer division drops the remainder, so 1001 ms over 5 steps gives 200 ms per step
            // and a total of 1000 ms.
            int timePerStep = (int)(totalTimeInMS / (steps + 1));
            for (uint n = 0; n <= steps; ++n)
            {
                // Sleeps before every increment, blocking the calling thread for the whole change.
                Thread.Sleep(timePerStep);
                // Each step adds diff to the current reading, so the result depends on ActualValue
                // having been stored on every earlier step.
                ActualValue = new Pressure(ActualValue + diff);
            }

        }

        #endregion
    }

    public class VaccuumCompartmentSimulator : IsAvailableDefault, IVacuumControllableCompartment
    {
        /// <summary>
        /// Total duration in milliseconds of a pump or vent run, handed to PressureChange.
        /// </summary>
        internal int PumpTime { get; set; }
        internal int VentTime { get; set; }
        public const int VacuumActionTimeDefault = 1000;
        /// <summary>
        /// Compartments start at this pressure and in VacuumState, so a new compartment begins
        /// pumped down.
        /// </summary>
        private const double PumpedPressure = 0.000_002;
        private const double AtmospherePressure = 101_000.0;
        private const int PressureSimulationSteps = 4;
        protected readonly SpecimenExchangeMechanism loaderType;
        protected VacuumCompartmentStateSimulator vacuumCompartmentState;
        protected VacuumCompartmentType compartmentType;
        protected PressureSimulator pressure;
        protected string name;
        protected PumpAction pumpAction;
        protected VentAction ventAction;
        /// <summary>
        /// Called after the pressure reaches its target and before the final state is set, so a
        /// handler can add work or delay at that point.
        /// </summary>
        public System.Action NotifyPumpingIsAlmostDone { get; set; }

        public VaccuumCompartmentSimulator(VacuumCompartmentType type, string name)
            : base()
        {
            PumpTime = VacuumActionTimeDefault;
            VentTime = VacuumActionTimeDefault;
            // The loader type comes from the offline configuration singleton; subclasses use it to
            // pick availability and pump time.
            loaderType = OffLineSalConfigurationSingleton.GetConfiguration().LoaderType;
            vacuumCompartmentState = new VacuumCompartmentStateSimulator(loaderType, VacuumCompartmentState.VacuumState);
            pressure = new PressureSimulator(new Pressure(PumpedPressure));
            compartmentType = type;
            this.name = name;
            pumpAction = new PumpAction(PumpCommand);
            ventAction = new VentAction(VentCommand);
            // The handler is called once by hand because the initial state was set without an
            // event. With VacuumState this leaves pump not startable and vent startable.
            vacuumCompartmentState.ActualValueChanged += new EventHandler<EventArgs<VacuumCompartmentState>>(vacuumCompartmentState_ActualValueChanged);
            vacuumCompartmentState_ActualValueChanged(this, new EventArgs<VacuumCompartmentState>(vacuumCompartmentState.ActualValue));
        }



        #region IVacuumControllableCompartment members

        public IPump Pump { get { return pumpAction; } }
        public IVent Vent { get { return ventAction; } }

        #endregion

        #region IVacuumCompartment members

        public IVacuumCompartmentPressure Pressure { get { return pressure; } }

        public string Name { get { return name; } }

        public IVacuumCompartmentState State { get { return vacuumCompartmentState; } }

        public VacuumCompartmentType Type { get { return compartmentType; } }

        #endregion

        private void PumpCommand()
        {
            // Pumping is skipped only when already in VacuumState; from Error it still runs,
            // because Start does not consult IsStartable.
            if (vacuumCompartmentState.ActualValue != VacuumCompartmentState.VacuumState)
            {
                this.vacuumCompartmentState.ActualValue = VacuumCompartmentState.Pumping;
                pressure.PressureChange(PumpedPressure, PumpTime, PressureSimulationSteps);
                if (null != NotifyPumpingIsAlmostDone)
                {
                    NotifyPumpingIsAlmostDone();
                }
                // Virtual so the valve-connected subclass can end in Error instead of VacuumState.
                vacuumCompartmentState.ActualValue = GetPumpedState();
            }
        }


        protected virtual VacuumCompartmentState GetPumpedState()
        {
            return VacuumCompartmentState.VacuumState;
        }

        private void VentCommand()
        {
            // Venting is skipped only when the state is already Vented.
            if (vacuumCompartmentState.ActualValue != VacuumCompartmentState.Vented)
            {
                this.vacuumCompartmentState.ActualValue = VacuumCompartmentState.Ventilating;
                pressure.PressureChange(AtmospherePressure, VentTime, PressureSimulationSteps);
                this.vacuumCompartmentState.ActualValue = VacuumCompartmentState.Vented;
            }
        }

        private void vacuumCompartmentState_ActualValueChanged(object sender, EventArgs<VacuumCompartmentState> eventArg)
        {
            // Pump can start in any state except VacuumState, Error and Pumping; vent can start in
            // any state except Vented and Ventilating. Example: while Pumping, the pump is blocked
            // and the vent is allowed.
            pumpAction.IsStartable = !(
                (VacuumCompartmentState.VacuumState == eventArg.Data) ||
                (VacuumCompartmentState.Error == eventArg.Data) ||
                (VacuumCompartmentState.Pumping == eventArg.Data));
            ventAction.IsStartable = !(
                (VacuumCompartmentState.Vented == eventArg.Data) ||
                (VacuumCompartmentState.Ventilating == eventArg.Data));
        }
    }

    public class VaccuumCompartmentSimulatorConnectedToValve : VaccuumCompartmentSimulator
    {
        private IVacuumValve connectedValve;
        public VaccuumCompartmentSimulatorConnectedToValve(VacuumCompartmentType type, string name)
            : base(type, name)
        { }
        internal IVacuumValve ConnectedValve
        {
            get { return connectedValve; }
            set
            {
                // A null assignment is ignored and keeps the previous valve. Each non-null
                // assignment adds a handler to that valve's state, and handlers added before are
                // kept.
                if (null != value)
                {
                    this.connectedValve = value;
                    this.connectedValve.State.ActualValueChanged += new EventHandler<Rendario.EventArgs<VacuumValveState>>(ConnectedValveStateActualValueChanged);
                }
            }
        }

        void ConnectedValveStateActualValueChanged(object sender, Rendario.EventArgs<VacuumValveState> e)
        {
            // The state is re-derived only in Error or VacuumState, so opening the valve while
            // pumped gives Error, and closing it again gives VacuumState; states such as Vented or
            // Pumping are left alone.
            if ((State.ActualValue == VacuumCompartmentState.Error) ||
                (State.ActualValue == VacuumCompartmentState.VacuumState))
            {
                vacuumCompartmentState.ActualValue = GetPumpedState();
            }
        }

        protected override VacuumCompartmentState GetPumpedState()
        {
            // Requires ConnectedValve to be set; any valve state other than Closed, including
            // Opening or Unknown, counts as Error.
            return (connectedValve.State.ActualValue != VacuumValveState.Closed) ?
                VacuumCompartmentState.Error : VacuumCompartmentState.VacuumState;
        }

    }
    public class ChamberCompartment : VaccuumCompartmentSimulatorConnectedToValve, IChamberCompartment
    {
        public ChamberCompartment()
            : base(VacuumCompartmentType.Champer, "Chamber")
        { }
    }

    public class LoadlockCompartment : VaccuumCompartmentSimulatorConnectedToValve, ILoadLockCompartement
    {
        /// <summary>
        /// For that loader type pumping takes 10000 ms, which is 2000 ms per pressure step with
        /// four simulation steps.
        /// </summary>
        private const int LoadLockPumpTimeVCE = 10000;
        public event EventHandler<EventArgs<VacuumOnOffDeviceState>> LidLiftStateChanged;
        private LoadLockExteriorAccess loadLockExteriorAccess;
        private LoadLockInteriorAccess loadLockInteriorAccess;
        protected LidLiftEnergize lidLiftEnergize;
        protected LidLiftRelease lidLiftRelease;

        public LoadlockCompartment()
            : base(VacuumCompartmentType.LoadLock, "Loadlock")
        {
            // Both access valves are created as available only for these two loader types.
            bool available = (loaderType == SpecimenExchangeMechanism.VacuumCompatibleEnvironmentalMicroscopy) ||
                (loaderType == SpecimenExchangeMechanism.MediumVacuum);
            loadLockExteriorAccess = new LoadLockExteriorAccess(available);
            loadLockInteriorAccess = new LoadLockInteriorAccess(available);
            lidLiftEnergize = new LidLiftEnergize(LidLiftEnergizeCommand);
            lidLiftRelease = new LidLiftRelease(LidLiftReleaseCommand);
            if (loaderType == SpecimenExchangeMechanism.VacuumCompatibleEnvironmentalMicroscopy)
            {
                // Set after the base constructor, which first set PumpTime to the 1000 ms default.
                PumpTime = LoadLockPumpTimeVCE;
            }
            NotifyPumpingIsAlmostDone = new System.Action(PumpingIsAlmostDone);
            // Added after the base class's own handler, so it only runs for later state changes;
            // entering Pumping switches the rough-pump flag on.
            State.ActualValueChanged+=new EventHandler<EventArgs<VacuumCompartmentState>>(State_ActualValueChanged);
        }
        private void LidLiftEnergizeCommand()
        {
            EventHandler<EventArgs<VacuumOnOffDeviceState>> localLidLiftStateChanged = LidLiftStateChanged;
            if (null != localLidLiftStateChanged)
            {
                // The lid lift commands only announce On or Off to subscribers; no lid state is
                // kept here.
                localLidLiftStateChanged(this, new EventArgs<VacuumOnOffDeviceState>(VacuumOnOffDeviceState.On));
            }
        }

        private void LidLiftReleaseCommand()
        {
            EventHandler<EventArgs<VacuumOnOffDeviceState>> localLidLiftStateChanged = LidLiftStateChanged;
            if (null != localLidLiftStateChanged)
            {
                localLidLiftStateChanged(this, new EventArgs<VacuumOnOffDeviceState>(VacuumOnOffDeviceState.Off));
            }
        }

        void State_ActualValueChanged(object sender, EventArgs<VacuumCompartmentState> e)
        {
            if (e.Data == VacuumCompartmentState.Pumping)
            {
                VacuumAndWaferExchangeSimulation.LoadlockRoughPumpActive.SetValue(true);
            }
        }
        /// <summary>
        /// Called from PumpCommand once the target pressure is reached; it turns the rough-pump
        /// flag off and then sleeps another 1000 ms, so a load-lock pump takes PumpTime plus one
        /// second.
        /// </summary>
        public void PumpingIsAlmostDone()
        {
            VacuumAndWaferExchangeSimulation.LoadlockRoughPumpActive.SetValue(false);

            System.Threading.Thread.Sleep(VaccuumCompartmentSimulator.VacuumActionTimeDefault);
        }

        #region ILoadLockCompartement members

        public IExteriorAccess ExteriorAccess
        {
            get { return loadLockExteriorAccess; }
        }

        public IInteriorAccess InteriorAccess
        {
            get { return loadLockInteriorAccess; }
        }

        public ILidLiftEnergize LidLiftEnergize
        {
            get { return lidLiftEnergize; }
        }

        public ILidLiftRelease LidLiftRelease
        {
            get { return lidLiftRelease; }
        }
        #endregion

        /// <summary>
        /// Same objects as ExteriorAccess and InteriorAccess, typed as the concrete classes.
        /// </summary>
        public LoadLockExteriorAccess ExteriorAccessObject { get { return loadLockExteriorAccess; } }
        public LoadLockInteriorAccess InteriorAccessObject { get { return loadLockInteriorAccess; } }
    }

    public class LoadLockExteriorAccess : ValveControl, IExteriorAccess
    {
        /// <summary>
        /// The name is passed through to ValveControl, which also uses it for the lock client's log
        /// messages.
        /// </summary>
        public LoadLockExteriorAccess(bool available)
            : base(available, "LLD")
        { }
    }

    public class LoadLockInteriorAccess : ValveControl, IInteriorAccess
    {
        public LoadLockInteriorAccess(bool available)
            : base(available, "CLV")
        { }
    }
}
