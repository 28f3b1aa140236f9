/*
 * Gathers the instrument's specimen exchange functions behind ISpecimenExchange, IExchangeDevices
 * and ISdbLoadLock, mostly backed by object-model wrappers that the constructor creates for fixed
 * object names. Load and Unload choose among three paths in order: the load-lock exchange device
 * when it is available, then the load lock when it is available, then pumping or venting the
 * vacuum chamber. LoadUnloadAllowed gates both methods, and an application setting can change its
 * answer only on the exchange-device path. Most load-lock members forward directly to the loadLock
 * field, while the holder, sample and grid members return objects built once at construction.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Instrument;
using System.Collections.Generic;
using Rendario.Applications.SAL.Vacuum;
using System.Configuration;
using System;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.Applications.SAL.RetractableDevices;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// The specimen exchange function group.
    /// </summary>
    public class SpecimenExchangeFunctionGroup : FunctionGroup, ISpecimenExchange, IExchangeDevices, ISdbLoadLock
    {
        /// <summary>
        /// Object-model paths that the wrappers below are bound to; HolderObjectModelName serves
        /// both the single holder and the holder list.
        /// </summary>
        private const string LoadlockExchangeDeviceObjectModelName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice";
        private const string GridHolderProviderObjectModelName = "Instrument.SpecimenExchange.GridHolders";
        private const string GridPositionConvertorObjectModelName = "Instrument.SpecimenExchange.GridPositionConvertor";
        private const string LoadLockObjectModelName = "Instrument.Options.LoadLock";
        private const string HolderObjectModelName = "Instrument.SpecimenExchange.Holder";
        private const string SpecimenRadiusObjectModelName = "Instrument.Alignments.Exchange.SpecimenRadius";
        private const string IsSampleExchangingObjectModelName = "Instrument.SpecimenExchange.IsSampleExchanging";
        private const string SdbSampleObjectModelName = "Instrument.SpecimenExchange.Samples";

        /// <summary>
        /// Filled only by Initialize, and only with the load-lock exchange device when it reports
        /// available; Devices hands out this same list.
        /// </summary>
        private List<IExchangeDevice> exchangeDevices = new List<IExchangeDevice>();
        /// <summary>
        /// Stays null when no vacuum is passed, which removes the chamber fallback from Load and
        /// Unload.
        /// </summary>
        private IChamber chamber;
        /// <summary>
        /// Queried for availability on every LoadUnloadAllowed, Load and Unload call.
        /// </summary>
        private OMObjectILoadLockExchangeDevice loadLockExchangeDevice;
        /// <summary>
        /// Set in the constructor; most ISdbLoadLock members and the lid, clamp and leveling calls
        /// use it without a null or availability check.
        /// </summary>
        private OMObjectLoadLock loadLock;
        private readonly IHolder holder;
        private readonly IHolderList holderList;
        private SpecimenExchange specimenExchange;
        private readonly ISpecimenRadius specimenRadius;

        public SpecimenExchangeFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo, IVacuum vacuum)
            : base(configuration, sessionInfo)
        {
            // Runs before the other fields are assigned, so the load-lock and exchange-device
            // wrappers exist first.
            this.InitializeSpecimenExchangeFunctionGroup(configuration, sessionInfo);

            if (vacuum != null)
            {
                this.chamber = vacuum.Chamber;
            }
            this.holder = SalLogger.Create<Holder, IHolder>(sessionInfo, HolderObjectModelName);
            // The holder and the holder list are bound to the same object-model name.
            this.holderList = SalLogger.Create<HolderList, IHolderList>(sessionInfo,HolderObjectModelName);
            // Built directly rather than through SalLogger.Create, unlike the holder wrappers.
            this.specimenExchange = new SpecimenExchange(sessionInfo, "Instrument.SpecimenExchange");
            this.specimenRadius = new global::Common.SAL.MicroscopeImplementation.xt7.SpecimenRadius(sessionInfo, SpecimenRadiusObjectModelName);

            this.IsSampleExchanging = SalLogger.Create<Rendario.Applications.SAL.Instrument.ParameterBoolean, IActualValue<bool>>(sessionInfo, IsSampleExchangingObjectModelName);
            this.ToolSamples = SalLogger.Create<ToolSamples, IToolSamples>(sessionInfo, SdbSampleObjectModelName);

            this.GridHolderProvider = SalLogger.Create<GridHolderProvider, IGridHolderProvider>(sessionInfo, GridHolderProviderObjectModelName);
            this.GridPositionConvertor = SalLogger.Create<GridPositionConvertor, IGridPositionConvertor>(sessionInfo, GridPositionConvertorObjectModelName);
        }

        /// <summary>
        /// Public, so a later call replaces both wrappers with new instances bound to the same
        /// object names.
        /// </summary>
        public void InitializeSpecimenExchangeFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            this.loadLockExchangeDevice = new OMObjectILoadLockExchangeDevice(sessionInfo, LoadlockExchangeDeviceObjectModelName);
            this.loadLock = new OMObjectLoadLock(sessionInfo, LoadLockObjectModelName);
        }

        /// <summary>
        /// Obtains an exchange-device wrapper through SalLogger.Create and adds it to the device
        /// list only if it reports available, so on a system without one Devices stays empty.
        /// </summary>
        protected override void Initialize()
        {
            ILoadLockExchangeDevice exchangeDevice = SalLogger.Create<OMObjectILoadLockExchangeDevice, ILoadLockExchangeDevice>(SessionInfo, LoadlockExchangeDeviceObjectModelName);
            if (((IIsAvailable)exchangeDevice).IsAvailable)
            {
                exchangeDevices.Add((IExchangeDevice)exchangeDevice);
            }
        }

        /// <summary>
        /// Decides whether Load and Unload may act: with an available exchange device the answer
        /// comes from the H400_Override app setting and defaults to false; in every other case it
        /// is true.
        /// </summary>
        public bool LoadUnloadAllowed
        {
            get
            {
                if (this.loadLockExchangeDevice != null && this.loadLockExchangeDevice.IsAvailable)
                {
                    // Parsed by Convert.ToBoolean, which accepts "true" or "false" in any letter
                    // case, ignoring surrounding whitespace; for example "True" allows the action,
                    // while "yes" throws, is caught and falls through to false.
                    var overrideSetting = ConfigurationManager.AppSettings["H400_Override"];

                    if (!string.IsNullOrEmpty(overrideSetting))
                    {
                        try
                        {
                            return Convert.ToBoolean(overrideSetting);
                        }
                        catch { }
                    }

                    // A missing, empty or unparseable setting blocks load and unload on the
                    // exchange-device path.
                    return false;
                }
                else if (this.loadLock != null)
                {
                    _ = this.loadLock.IsAvailable;
                    // Without a usable exchange device, loading is allowed whether or not the load
                    // lock is available.
                    return true;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Load the specimen.
        /// </summary>
        public void Load()
        {
            // Returns without any exception or feedback when the action is not allowed.
            if (this.LoadUnloadAllowed)
            {
                // The order matters: an available exchange device wins over the load lock, which
                // wins over the chamber. For example, with both available only LoadInternal runs,
                // and with none available and no chamber the call does nothing.
                if (this.loadLockExchangeDevice != null && this.loadLockExchangeDevice.IsAvailable)
                {
                    this.loadLockExchangeDevice.LoadInternal();
                }
                else if (this.loadLock != null && this.loadLock.IsAvailable)
                {
                    this.loadLock.Load();
                }
                else if (this.chamber != null)
                {
                    ((IAction)this.chamber.Pump).Start();
                }
            }
        }

        /// <summary>
        /// Unload the specimen.
        /// </summary>
        public void Unload()
        {
            // Uses the same gate and priority as Load, but the chamber fallback vents instead of
            // pumping.
            if (this.LoadUnloadAllowed)
            {
                if (this.loadLockExchangeDevice != null && this.loadLockExchangeDevice.IsAvailable)
                {
                    this.loadLockExchangeDevice.UnloadLoadInternal();
                }
                else if (this.loadLock != null && this.loadLock.IsAvailable)
                {
                    this.loadLock.Unload();
                }
                else if (this.chamber != null)
                {
                    ((IAction)this.chamber.Vent).Start();
                }
            }
        }

        /// <summary>
        /// Load from vacuum.
        /// </summary>
        public void LoadFromPumped()
        {
            // Throws on every call; only the plain Load and Unload perform an exchange here.
            throw new NotSupportedException("Load from keep pumped not supported in current platform version");
        }

        /// <summary>
        /// Unload and keep vacuum.
        /// </summary>
        public void UnloadAndKeepPumped()
        {
            throw new NotSupportedException("Unload with keep pumped not supported in current platform version");
        }

        /// <summary>
        /// The explicit ISdbLoadLock members bypass LoadUnloadAllowed and the exchange-device
        /// priority and call the load lock directly, even when it is unavailable.
        /// </summary>
        void ISdbLoadLock.Load()
        {
            this.loadLock.Load();
        }

        void ISdbLoadLock.Unload()
        {
            this.loadLock.Unload();
        }

        void ISdbLoadLock.Determine()
        {
            this.loadLock.Determine();
        }

        /// <summary>
        /// Unlike the other explicit members, this checks availability, so IsInstalled is false
        /// when the load lock exists but is unavailable.
        /// </summary>
        bool ISdbLoadLock.IsInstalled
        {
            get { return this.loadLock != null && this.loadLock.IsAvailable; }
        }

        string ISdbLoadLock.State
        {
            get { return this.loadLock.State; }
        }

        public SdbLoadLockState StateAsEnum
        {
            get { return this.loadLock.StateAsEnum; }
        }

        /// <summary>
        /// The explicit ISdbLoadLock.Changed accessors add to and remove from this public event, so
        /// both ways of subscribing share one handler list.
        /// </summary>
        public event EventHandler<EventArgs<SdbLoadLockState>> changed;

        event EventHandler<EventArgs<SdbLoadLockState>> ISdbLoadLock.Changed
        {
            add { this.changed += value; }
            remove { this.changed -= value; }
        }

        public IHolder Holder
        {
            get { return holder; }
        }

        public IExchangeDevices ExchangeDevices
        {
            // Returns this instance, which implements IExchangeDevices itself through Devices and
            // GetExchangeDevice.
            get { return this; }
        }

        /// <summary>
        /// Returns the field's list rather than a copy, so changes a caller makes also affect
        /// GetExchangeDevice.
        /// </summary>
        public IList<IExchangeDevice> Devices
        {
            get { return exchangeDevices; }
        }

        /// <summary>
        /// Searches the list in order and returns the first device assignable to T, or default(T)
        /// when none matches; with an empty list it returns default(T) immediately.
        /// </summary>
        public T GetExchangeDevice<T>() where T : IExchangeDevice
        {
            T exchangeDevice = default(T);
            foreach (IExchangeDevice ed in this.exchangeDevices)
            {
                if (ed is T)
                {
                    exchangeDevice = (T)ed;
                    break;
                }
            }
            return exchangeDevice;
        }

        public void ExecutePostLoadActions()
        {
            specimenExchange.ExecutePostLoadActions();
        }

        /// <summary>
        /// The clamp, lid and leveling calls forward to the load lock without checking its
        /// availability or LoadUnloadAllowed.
        /// </summary>
        public void Clamp()
        {
            this.loadLock.Clamp();
        }

        public void UnClamp()
        {
            this.loadLock.Unclamp();
        }

        public void OpenLid()
        {
            this.loadLock.OpenLid();
        }

        public void CloseLid()
        {
            this.loadLock.CloseLid();
        }

        public void DeflateLeveling()
        {
            this.loadLock.DeflateLeveling();
        }

        /// <summary>
        /// Returns the shared SpecimenExchange wrapper, whose state is read from the object model
        /// on each access.
        /// </summary>
        public ISpecimenExchangeState SpecimenExchangeState
        {
            get { return this.specimenExchange; }
        }

        public IHolderList Holders
        {
            get { return this.holderList; }
        }

        /// <summary>
        /// Returns the same instance as Holders.
        /// </summary>
        public IHolderList SampleHolders
        {
            get { return holderList; }
        }

        public ISpecimenRadius SpecimenRadius
        {
            get { return this.specimenRadius; }
        }

        /// <summary>
        /// Assigned once in the constructor; the private setters keep these references fixed for
        /// callers.
        /// </summary>
        public IActualValue<bool> IsSampleExchanging { get; private set; }

        public IToolSamples ToolSamples { get; private set; }

        /// <summary>
        /// Taken straight from the load lock's own fields rather than created here.
        /// </summary>
        public ISpecimenCarrierOnArmPresent SpecimenCarrierOnArmPresent
        {
            get { return this.loadLock.specimenCarrierOnArmPresent; }
        }

        public ISpecimenCarrierOnStagePresent SpecimenCarrierOnStagePresent
        {
            get { return this.loadLock.specimenCarrierOnStagePresent; }
        }

        public IGridHolderProvider GridHolderProvider { get; private set; }

        public IGridPositionConvertor GridPositionConvertor { get; private set; }

        /// <summary>
        /// Lid and leveling state come from whichever load-lock wrapper
        /// InitializeSpecimenExchangeFunctionGroup created most recently.
        /// </summary>
        public ISdbLoadLockLidState LidState
        {
            get { return this.loadLock.LidState; }
        }

        public ISdbLoadLockLevelingDeflated IsLevelingDeflated
        {
            get { return this.loadLock.IsLevelingDeflated; }
        }
    }
}
