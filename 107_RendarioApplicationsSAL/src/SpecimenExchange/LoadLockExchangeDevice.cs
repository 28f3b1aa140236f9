/*
 * Simulates a loadlock. The constructor uses the exchange mechanism to decide which exterior and
 * interior exchange objects exist, and wires their steps to the private simulation methods below.
 * With the holder swap mechanism (Enabled), load and unload run ProcessLoad and ProcessUnload.
 * These wait, update the holder loader, and recompute which action may start through
 * SetSimulationState and the holder ID check. In the two wafer modes, load and unload are made
 * unavailable. There the exchange steps toggle the simulation's docked flag, the clamp flag and
 * the stage sensor instead, and the docked flag is mirrored into ChamberDocked. Any other
 * mechanism gets no exchange objects.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// Only the loadlock and its children
    /// </summary>
    internal class LoadLockExchangeDevice : ExchangeDevice, ILoadLockExchangeDevice
     {
        #region Constants

        private const int UpperShelfIndex = 1;

        #endregion

        #region Fields

        /// <summary>
        /// Both wrap ProcessLoad and ProcessUnload. SetSimulationState and SimValidateIDAtLoadlock
        /// switch whether each one may start.
        /// </summary>
        private LoadLockLoad load;
        private LoadLockUnload unload;

        /// <summary>
        /// Holds the docked value served by ChamberDocked. In the wafer modes,
        /// ChamberDockedActualValueChanged keeps it equal to the simulation's docked flag.
        /// </summary>
        private SalProxyHelper<LoadLockChamberDocked, ILoadLockChamberDocked> chamberDocked;

        /// <summary>
        /// Clamp arm state shared with LoadLockInteriorExchange, which enables Extend or Retract
        /// from it. In this class only WaferClampOpeningInternal and WaferClampClosingInternal
        /// write it.
        /// </summary>
        private readonly ObjectModelParameterBoolean isClampArmExtented = new ObjectModelParameterBoolean(null, string.Empty);
        /// <summary>
        /// Built with the loader type, so the upper and lower slot sensors exist only in
        /// AdvUpgradeMode. The internal transfer steps read and write its stage sensor.
        /// </summary>
        private SalProxyHelper<SenseWafer, ISenseWafer> senseMaterial;
        /// <summary>
        /// Both stay null when the mechanism is neither Enabled nor one of the two wafer modes, so
        /// ExteriorExchange and InteriorExchange then return null.
        /// </summary>
        private IInteriorExchange interiorExchange;
        private IExteriorExchange exteriorExchange;

        #endregion

        #region Simulation fields

        /// <summary>
        /// Set only in Enabled mode. ProcessLoad, ProcessUnload, SetSimulationState and
        /// SimValidateIDAtLoadlock dereference it, so they apply to that mode alone.
        /// </summary>
        private readonly ExteriorExchangeHolderLoader exteriorExchangeAfl;
        private readonly InteriorExchangeHolderLoader interiorExchangeAfl;
        private readonly LoadLockExteriorExchange exteriorExchangeExSolve;
        /// <summary>
        /// In Enabled mode these are filled through the out parameters of the
        /// ExteriorExchangeHolderLoader constructor.
        /// </summary>
        private Action simSetLoad;
        private Action simSetUnload;
        private readonly LoadLockAutomatedMode loadLockAutomatedMode;
        /// <summary>
        /// The three delegates come from the constructor and are kept only in Enabled mode.
        /// </summary>
        private readonly Action<bool, bool> simExecutePostLoadActions;
        private readonly Action<bool> simExecutePostUnoadActions;
        private readonly Func<int, bool> verifyHolderIDAtLL;
        /// <summary>
        /// All three are milliseconds passed to Thread.Sleep. LoadUnloadTime applies once per load
        /// or unload. PrepareToTransferTime is added after the clamp opens in an internal prepare
        /// step. ClampActuatorTime applies per clamp move and per external prepare or complete
        /// step.
        /// </summary>
        private const int LoadUnloadTime = 1000;
        private const int PrepareToTransferTime = 200;
        private const int ClampActuatorTime = 200;

        #endregion

        public LoadLockExchangeDevice(SpecimenExchangeMechanism loaderType, Action<bool, bool> simExecutePostLoadActions, Action<bool> simExecutePostUnoadActions, Func<int, bool> verifyHolderID)
        {
            // The sensor and docked value are built before the switch, so every mode has a stage
            // sensor, an internal robot sensor and a docked value.
            senseMaterial = new SalProxyHelper<SenseWafer, ISenseWafer>(new SenseWafer(loaderType));
            chamberDocked = new SalProxyHelper<LoadLockChamberDocked, ILoadLockChamberDocked>(new LoadLockChamberDocked());
            // Load and unload exist in every mode; only the wafer modes mark them unavailable.
            load = new LoadLockLoad(ProcessLoad);
            unload = new LoadLockUnload(ProcessUnload);
            switch (loaderType)
            {
                // The holder loader receives SetSimulationState and SimValidateIDAtLoadlock as
                // callbacks and hands two actions back through out parameters.
                case SpecimenExchangeMechanism.Enabled:
                    /* holder swap mechanism */
                    exteriorExchangeAfl = new ExteriorExchangeHolderLoader(SetSimulationState, out simSetLoad, out simSetUnload, InitializeExchangeHolderMechanismExternal, SimValidateIDAtLoadlock);
                    exteriorExchange = exteriorExchangeAfl;
                    this.simExecutePostLoadActions = simExecutePostLoadActions;
                    this.simExecutePostUnoadActions = simExecutePostUnoadActions;
                    this.verifyHolderIDAtLL = verifyHolderID;
                    interiorExchangeAfl = new InteriorExchangeHolderLoader(InitializeExchangeHolderMechanismInternal);
                    interiorExchange = interiorExchangeAfl;
                    break;

                // Both wafer modes share one setup: load and unload are turned off, and every
                // exchange step maps to the docking, clamp and stage methods below.
                case SpecimenExchangeMechanism.AdvThirdHardMode:
                case SpecimenExchangeMechanism.AdvUpgradeMode:
                    /* SpecimenExchange */
                    load.IsAvailable = false;
                    unload.IsAvailable = false;
                    exteriorExchangeExSolve = new LoadLockExteriorExchange(PerpareTransferLoadExternal, TransferCompleteLoadExternal, PerpareTransferUnLoadExternal, TransferCompleteUnLoadExternal, InitializeExchangeMechanismExternal);
                    exteriorExchange = exteriorExchangeExSolve;
                    interiorExchange = new LoadLockInteriorExchange(PerpareTransferLoadInternal, TransferCompleteLoadInternal, PerpareTransferUnLoadInternal, TransferCompleteUnLoadInternal, InitializeExchangeMechanismInternal, WaferClampOpeningInternal, WaferClampClosingInternal, isClampArmExtented);
                    // Subscribed only in these two modes, so the docked proxy follows the
                    // simulation flag only here.
                    VacuumAndWaferExchangeSimulation.ChamberDocked.ActualValueChanged += this.ChamberDockedActualValueChanged;
                    break;

                // The exchange objects stay null, and load and unload keep the availability they
                // were built with.
                default:
                    SalLogger.Log($"Sample loader is set to {loaderType}. No loading objects will be available. ");
                    break;
            }

            loadLockAutomatedMode = new LoadLockAutomatedMode();
        }

        private void ChamberDockedActualValueChanged(object sender, EventArgs<bool> e)
        {
            // Writes only on a change, so an equal value leaves chamberDocked untouched.
            if (chamberDocked.ClassInstance.ActualValue != e.Data)
            {
                chamberDocked.ClassInstance.SetValue(e.Data);
            }
        }

        #region Properties

        public ILoadLockAutomatedMode AutomatedMode
        {
            get { return loadLockAutomatedMode; }
        }

        public ILoadLockChamberDocked ChamberDocked
        {
            get { return chamberDocked.Proxy; }
        }

        public IExteriorExchange ExteriorExchange
        {
            get { return exteriorExchange; }
        }

        public IInteriorExchange InteriorExchange
        {
            get { return interiorExchange; }
        }

        public ILoadLockLoad Load
        {
            get { return load; }
        }

        public ILoadLockRecovery Recovery
        {
            get { throw new NotImplementedException(); }
        }

        public ISense Sense
        {
            get { return senseMaterial.Proxy; }
        }

        public ILoadLockUnload Unload
        {
            get { return unload; }
        }

        public string LoadLockState
        {
            get { throw new NotImplementedException(); }
        }

        public EventHandler<EventArgs<SdbLoadLockState>> loadLockStateChanged;

        event EventHandler<EventArgs<SdbLoadLockState>> ILoadLockExchangeDevice.LoadLockStateChanged
        {
            add { }
            remove { }
        }

        public SdbLoadLockState StateAsEnum
        {
            get { return SdbLoadLockState.Venting; }
        }

        public IHint Hint { get; }

        #endregion

        #region Simulation actions

        internal void ProcessLoad()
        {
            // Blocks the running thread for LoadUnloadTime (1000 ms). The post-load delegate is
            // called with (true, false) before the wait. After the holder loader records the load
            // and SetSimulationState recomputes startability, it is called with (false, false) and
            // then (false, true).
            SalLogger.Log($"Loading '{exteriorExchangeAfl.HolderOnArm}' to stage in {AutomatedMode} mode");
            simExecutePostLoadActions(true, false);
            System.Threading.Thread.Sleep(LoadUnloadTime);
            exteriorExchangeAfl.SimSetLoad();
            SetSimulationState();
            SalLogger.Log("Loading to stage is complete. Executing post load actions.");
            simExecutePostLoadActions(false, false);
            simExecutePostLoadActions(false, true);
            SalLogger.Log("PostLoadActions complete.");
        }

        internal void ProcessUnload()
        {
            // Same sequence as ProcessLoad with the one-flag post-unload delegate: true before the
            // 1000 ms wait, false after the holder loader records the unload and startability is
            // recomputed.
            SalLogger.Log($"Unloading '{exteriorExchangeAfl.HolderOnStage}' to loadlock in {AutomatedMode} mode");
            simExecutePostUnoadActions(true);
            System.Threading.Thread.Sleep(LoadUnloadTime);
            exteriorExchangeAfl.SimSetUnload();
            SetSimulationState();
            simExecutePostUnoadActions(false);
            SalLogger.Log("PostUnoad complete.");
        }

        /// <summary>
        /// Holder on stage and arm absent, empty or lost: unload is enabled and load is left as it
        /// was. Holder on arm and stage absent, empty or lost: unload is blocked and load is left to
        /// the ID check. Every other combination blocks both.
        /// </summary>
        internal void SetSimulationState()
        {
            // Load is never enabled here; only SimValidateIDAtLoadlock enables it. Example: stage
            // SamplePresent with arm Absent enables unload and returns, so load keeps whatever the
            // last ID check set.
            if (exteriorExchangeAfl.HolderOnStage.ActualValue == TransferObjectPresence.SamplePresent)
            {
                if (exteriorExchangeAfl.HolderOnArm.ActualValue == TransferObjectPresence.Absent ||
                    exteriorExchangeAfl.HolderOnArm.ActualValue == TransferObjectPresence.NoSample ||
                    exteriorExchangeAfl.HolderOnArm.ActualValue == TransferObjectPresence.SampleLost)
                {
                    unload.SetIsStartable(true);
                    return;
                }
            }

            if (exteriorExchangeAfl.HolderOnArm.ActualValue == TransferObjectPresence.SamplePresent)
            {
                if (exteriorExchangeAfl.HolderOnStage.ActualValue == TransferObjectPresence.Absent ||
                    exteriorExchangeAfl.HolderOnStage.ActualValue == TransferObjectPresence.NoSample ||
                    exteriorExchangeAfl.HolderOnStage.ActualValue == TransferObjectPresence.SampleLost)
                {
                    unload.SetIsStartable(false);
                    return;
                }
            }

            load.SetIsStartable(false);
            unload.SetIsStartable(false);
        }

        internal void SimValidateIDAtLoadlock()
        {
            // Load startability is set to the result before the throw. A mismatch therefore leaves
            // load blocked, and the exception message carries the ID read from the holder inquiry.
            var idIsValid = verifyHolderIDAtLL(exteriorExchangeAfl.HolderInquiry.HolderInquiryID.ActualValue);
            load.SetIsStartable(idIsValid);
            if (!idIsValid)
            {
                throw new InvalidOperationException(
                    $"Holder ID read in LL not matching with the one from MPM {exteriorExchangeAfl.HolderInquiry.HolderInquiryID.ActualValue}");
            }
        }

        internal void SetDockingState(bool value)
        {
            // In the wafer modes, a change here reaches ChamberDocked through
            // ChamberDockedActualValueChanged whenever the flag raises ActualValueChanged.
            VacuumAndWaferExchangeSimulation.ChamberDocked.SetValue(value);
        }

        internal void PerpareTransferLoadExternal()
        {
            // Each external prepare or complete step waits ClampActuatorTime (200 ms). Prepare
            // steps dock; complete steps undock.
            System.Threading.Thread.Sleep(ClampActuatorTime);
            SetDockingState(true);
        }

        internal void TransferCompleteLoadExternal()
        {
            System.Threading.Thread.Sleep(ClampActuatorTime);
            SetDockingState(false);
        }

        internal void PerpareTransferUnLoadExternal()
        {
            System.Threading.Thread.Sleep(ClampActuatorTime);
            SetDockingState(true);
        }

        internal void TransferCompleteUnLoadExternal()
        {
            System.Threading.Thread.Sleep(ClampActuatorTime);
            SetDockingState(false);
        }

        internal void InitializeExchangeMechanismExternal()
        {
            // Initialization undocks without waiting.
            SetDockingState(false);
        }

        internal void PerpareTransferLoadInternal()
        {
            // Load needs an empty stage. The prepare takes 200 ms for the clamp to open plus 200
            // ms PrepareToTransferTime, 400 ms in total.
            if (senseMaterial.ClassInstance.StageSim.ActualValue == SenseState.FilledEmpty)
            {
                WaferClampOpeningInternal();
                System.Threading.Thread.Sleep(PrepareToTransferTime);
            }
            else
            {
                throw new InvalidOperationException("Stage is not empty.");
            }
        }

        internal void TransferCompleteLoadInternal()
        {
            WaferClampClosingInternal();
            // The clamp closes first, then the stage reports FilledWithObject. A later load
            // prepare then throws until an unload completes.
            senseMaterial.ClassInstance.StageSim.SetValue(SenseState.FilledWithObject);
        }

        internal void PerpareTransferUnLoadInternal()
        {
            // Unload proceeds for any stage state other than FilledEmpty.
            if (senseMaterial.ClassInstance.StageSim.ActualValue == SenseState.FilledEmpty)
            {
                throw new InvalidOperationException("There is no wafer on the stage.");
            }

            WaferClampOpeningInternal();
            System.Threading.Thread.Sleep(PrepareToTransferTime);
        }

        internal void WaferClampClosingInternal()
        {
            System.Threading.Thread.Sleep(ClampActuatorTime);
            isClampArmExtented.ActualValue = false;
        }

        internal void WaferClampOpeningInternal()
        {
            System.Threading.Thread.Sleep(ClampActuatorTime);
            // Setting the shared flag lets LoadLockInteriorExchange, through its change handler,
            // swap which of Extend and Retract may start.
            isClampArmExtented.ActualValue = true;
        }
        internal void TransferCompleteUnLoadInternal()
        {
            WaferClampClosingInternal();
            // Resetting the stage to FilledEmpty allows an internal load prepare again.
            senseMaterial.ClassInstance.StageSim.SetValue(SenseState.FilledEmpty);
        }

        internal void InitializeExchangeMechanismInternal()
        {
            VacuumAndWaferExchangeSimulation.ResetGISSystem();
        }

        internal void InitializeExchangeHolderMechanismExternal()
        {
        }

        internal void InitializeExchangeHolderMechanismInternal()
        {
        }
        #endregion


    }
}
