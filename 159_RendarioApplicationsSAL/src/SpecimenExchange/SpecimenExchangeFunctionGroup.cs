using System;
using System.Collections.Generic;
using System.Configuration;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Instrument;
using Rendario.Applications.SAL.RetractableDevices;
using Rendario.Applications.SAL.Vacuum;
using static Rendario.Applications.SAL.SalLogger;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// Exposes one object through three interfaces; ExchangeDevices returns this instance, so
    /// exchange-device and load-lock callers share the same loadLock and loadLockExchangeDevice
    /// fields.
    /// </summary>
    public class SpecimenExchangeFunctionGroup : FunctionGroup, ISpecimenExchange, IExchangeDevices, ISdbLoadLock
    {
        private readonly IChamber chamber;
        
        private OMObjectILoadLockExchangeDevice loadLockExchangeDevice;
        private OMObjectLoadLock loadLock;
        private readonly IHolder holder;
        private readonly IHolderList holderList;
        private readonly IHolderList sampleHolderList;
        private readonly ISpecimenRadius specimenRadius;
        private SpecimenExchange specimenExchange;
        private const string LoadlockExchangeDeviceObjectModelName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice";
        private const string GridHolderProviderObjectModelName = "Instrument.SpecimenExchange.GridHolders";
        private const string GridPositionConvertorObjectModelName = "Instrument.SpecimenExchange.GridPositionConvertor";
        private const string LoadLockObjectModelName = "Instrument.Options.LoadLock";
        private const string HolderObjectModelName = "Instrument.SpecimenExchange.Holder";
        private const string SampleHolderObjectModelName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder";
        private const string SpecimenRadiusObjectModelName = "Instrument.Alignments.Exchange.SpecimenRadius";
        private const string IsSampleExchangingObjectModelName = "Instrument.SpecimenExchange.IsSampleExchanging";
        private const string SdbSampleObjectModelName = "Instrument.SpecimenExchange.Samples";
        List<IExchangeDevice> exchangeDevices = new List<IExchangeDevice>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SpecimenExchangeFunctionGroup" /> class.
        /// </summary>
        /// <param name="configuration">The salconfiguration.</param>
        /// <param name="sessionInfo">The session-Info.</param>
        public SpecimenExchangeFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo, IVacuum vacuum) :
            base(configuration, sessionInfo)
        { 
            // Runs first so loadLockExchangeDevice and loadLock exist before any other member is
            // created; LoadUnloadAllowed and the load and unload paths read them.
            InitializeSpecimenExchangeFunctionGroup(configuration, sessionInfo);
                if (vacuum != null)
                {
                    // With no vacuum, chamber stays null and Load and Unload fall through to doing
                    // nothing when no load lock is available either.
                    chamber = vacuum.Chamber;
                }
                // Create things used to be created by exchange microscope:
                holder = Create<Holder, IHolder>(sessionInfo, HolderObjectModelName);
                // Uses the same object model name as holder, so the single holder and the holder
                // list read the same node.
                holderList = Create<HolderList, IHolderList>(sessionInfo, HolderObjectModelName);
                specimenExchange = new SpecimenExchange(sessionInfo, "Instrument.SpecimenExchange");
                // Reads holders under the load lock exchange device path rather than the general
                // holder path used for Holders.
                sampleHolderList = Create<WaferHolderList, IHolderList>(sessionInfo, SampleHolderObjectModelName);
                specimenRadius = new SpecimenRadius(sessionInfo, SpecimenRadiusObjectModelName);
                IsSampleExchanging = Create<ParameterBoolean, IActualValue<bool>>(sessionInfo, IsSampleExchangingObjectModelName);
                ToolSamples = Create<ToolSamples, IToolSamples>(sessionInfo, SdbSampleObjectModelName);
                GridHolderProvider = Create<GridHolderProvider, IGridHolderProvider>(sessionInfo,
                    GridHolderProviderObjectModelName);
                GridPositionConvertor = Create<GridPositionConvertor, IGridPositionConvertor>(sessionInfo,
                    GridPositionConvertorObjectModelName);
        }

        /// <summary>
        ///  Initializes this instance.
        /// </summary>
        public void InitializeSpecimenExchangeFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            loadLockExchangeDevice = new OMObjectILoadLockExchangeDevice(sessionInfo, LoadlockExchangeDeviceObjectModelName);
            loadLock = new OMObjectLoadLock(sessionInfo, LoadLockObjectModelName);
        }

        /// <summary>
        /// Only an available device is added, so Devices and GetExchangeDevice never return an
        /// unavailable exchange device and are empty when none is present.
        /// </summary>
        protected override void Initialize()
        {
            ILoadLockExchangeDevice device = Create<OMObjectILoadLockExchangeDevice,
                ILoadLockExchangeDevice>(SessionInfo, LoadlockExchangeDeviceObjectModelName);
            if (device.IsAvailable)
            {
                exchangeDevices.Add(device);
            }
        }


        /// <summary>
        /// Load and unload are refused only while the load lock exchange device is available; the
        /// H400_Override app setting can then turn them back on.
        /// </summary>
        public bool LoadUnloadAllowed
        {
            get
            {
                // If loadLockExchangeDevice is null or unavailable, then we're most likely on E-No-H, so allow the operation.
                if (loadLockExchangeDevice != null && loadLockExchangeDevice.IsAvailable)
                {
                    // If there is an override in the config file, use it now.
                    string value = ConfigurationManager.AppSettings["H400_Override"];
                    if (!string.IsNullOrEmpty(value))
                    {
                        try
                        {
                            // Accepts "true" or "false" in any letter case; any other text throws,
                            // is swallowed, and falls through to false.
                            return System.Convert.ToBoolean(value);
                        }
                        catch { }
                    }
                    // An empty or missing override leaves load and unload blocked while the
                    // exchange device is present.
                    return false; // H400 is under control creasic actuator, avoid overdrive it with vent/pump.
                }
                return true;
            }
        }

        /// <summary>
        /// Loads this instance.
        /// </summary>
        public void Load()
        {
            if (!LoadUnloadAllowed)
            {
                return;
            }

            // Order sets priority: exchange device first, then load lock, then plain chamber
            // pumping, so only one mechanism ever acts per call.
            if (loadLockExchangeDevice != null && loadLockExchangeDevice.IsAvailable)
            {
                loadLockExchangeDevice.LoadInternal();
            }
            else if (loadLock != null && loadLock.IsAvailable)
            {
                loadLock.Load();
            }
            else if (chamber != null)
            {
                // Without any load lock, loading reduces to pumping the chamber; Unload mirrors
                // this by venting it.
                chamber.Pump.Start();
            }
        }

        /// <summary>
        /// Unloads this instance.
        /// </summary>
        public void Unload()
        {
            if (!LoadUnloadAllowed)
            {
                return;
            }

            if (loadLockExchangeDevice != null && loadLockExchangeDevice.IsAvailable)
            {
                // Only reached when LoadUnloadAllowed is true with the device available, which
                // requires the override to be true.
                loadLockExchangeDevice.UnloadLoadInternal();
            }
            else if (loadLock != null && loadLock.IsAvailable)
            {
                loadLock.Unload();
            }
            else if (chamber != null)
            {
                chamber.Vent.Start();
            }
        }

        /// <summary>
        /// Pumps the loadlock and loads the requested specimen
        /// </summary>
        public void LoadFromPumped()
        {
            if (!LoadUnloadAllowed)
            {
                return;
            }

            // There is no chamber fallback here; without an available load lock the call does
            // nothing.
            if (loadLock != null && loadLock.IsAvailable)
            {
                loadLock.LoadFromPumped();
            }
        }

        /// <summary>
        /// Unloads the current specimen and leaves the loadlock pumped
        /// </summary>
        public void UnloadAndKeepPumped()
        {
            if (!LoadUnloadAllowed)
            {
                return;
            }

            if (loadLock != null && loadLock.IsAvailable)
            {
                loadLock.UnloadAndKeepPumped();
            }
        }

        /// <summary>
        /// Gets the holder configuration.
        /// </summary>
        /// <value>The holder.</value>
        public IHolder Holder { get { return holder; } }

        /// <summary>
        /// Gets the exchange devices.
        /// </summary>
        /// <value>The exchange devices.</value>
        public IExchangeDevices ExchangeDevices { get { return this; } }

        /// <summary>
        /// The explicit interface members skip LoadUnloadAllowed and the availability checks that
        /// the public Load and Unload apply.
        /// </summary>
        void ISdbLoadLock.Load()
        {
            loadLock.Load();
        }

        void ISdbLoadLock.Unload()
        {
            loadLock.Unload();
        }

        void ISdbLoadLock.Determine()
        {
            loadLock.Determine();
        }

        /// <summary>
        /// Callers should check this before the other ISdbLoadLock members, which call loadLock
        /// directly.
        /// </summary>
        bool ISdbLoadLock.IsInstalled
        {
            get { return loadLock != null && loadLock.IsAvailable; }
        }

        string ISdbLoadLock.State
        {
            get { return loadLock.State; }
        }

        public SdbLoadLockState StateAsEnum
        {
            get { return loadLock.StateAsEnum; }
        }

        event EventHandler<Rendario.EventArgs<SdbLoadLockState>> ISdbLoadLock.Changed
        {
            // Handlers attach straight to the load lock's event, so they stay subscribed until
            // removed here.
            add { loadLock.changed += value; }
            remove { loadLock.changed -= value; }
        }

        /// <summary>
        /// Gets the collection of available exchange devices such as the G1EX or loadlocks.
        /// </summary>
        /// <value>The exchange devices.</value>
        public IList<IExchangeDevice> Devices
        {
            get { return exchangeDevices; }
        }

        /// <summary>
        /// Gets a specific exchange device.
        /// </summary>
        /// <typeparam name="T">The type of the exhange devic</typeparam>
        /// <returns></returns>
        public T GetExchangeDevice<T>() where T : IExchangeDevice
        {
            // Returns the first device assignable to T, or default(T) (null for interfaces) when
            // none matches.
            T rval = default(T);
            foreach (var device in this.exchangeDevices)
            {
                if (device is T)
                {
                    rval = (T)device;
                    break;
                }
            }
            return rval;
        }

        public void ExecutePostLoadActions()
        {
            specimenExchange.ExecutePostLoadActions();
        }

        /// <summary>
        /// Clamps this instance.
        /// </summary>
        public void Clamp()
        {
            loadLock.Clamp();
        }

        /// <summary>
        /// Unclamps this instance.
        /// </summary>
        public void UnClamp()
        {
            loadLock.Unclamp();
        }

        /// <summary>
        /// Opens the lid.
        /// </summary>
        public void OpenLid()
        {
            loadLock.OpenLid();
        }

        /// <summary>
        /// Closes the lid.
        /// </summary>
        public void CloseLid()
        {
            loadLock.CloseLid();
        }

        /// <summary>
        /// Deflate the leveling on a FSC so the 3 point alignment will work correctly
        /// </summary>
        public void DeflateLeveling()
        {
            loadLock.DeflateLeveling();
        }

        /// <summary>
        /// Gets the state of the specimen exchange.
        /// </summary>
        /// <value>The specimen exchange state (idle running).</value>
        public ISpecimenExchangeState SpecimenExchangeState
        {
            get
            {
                return specimenExchange;
            }
        }

        /// <summary>
        /// Gets an interface that describes a collection of GridHolders.
        /// </summary>
        public IGridHolderProvider GridHolderProvider { get; private set; }

        /// <summary>
        /// Gets an interface to convert between string and GridPostion.
        /// </summary>
        public IGridPositionConvertor GridPositionConvertor { get; private set; }

        /// <summary>
        /// Gets the holders.
        /// </summary>
        public IHolderList Holders
        {
            get { return holderList; }
        }

        /// <summary>
        /// Gets the holders.
        /// </summary>
        public IHolderList SampleHolders
        {
            get { return sampleHolderList; }
        }

        /// <summary>
        /// Gets the specimen radius.
        /// </summary>
        /// <value>The radius.</value>
        public ISpecimenRadius SpecimenRadius
        {
            get { return specimenRadius; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="SpecimenExchangeFunctionGroup" /> is sample exchanging.
        /// </summary>
        /// <value><c>true</c> if sample exchanging; otherwise, <c>false</c>.</value>
        public IActualValue<bool> IsSampleExchanging { get; private set; }

        /// <summary>
        /// Gets the tool samples.
        /// </summary>
        public IToolSamples ToolSamples { get; private set; }
        
        /// <summary>
        /// Gets an getter for Specimen Carrier On Arm.
        /// </summary>
        public ISpecimenCarrierOnArmPresent SpecimenCarrierOnArmPresent
        {
            // The carrier, lid and leveling getters pass through load lock members and are fetched
            // on each read.
            get { return loadLock.specimenCarrierOnArmPresent; }
        }

        /// <summary>
        /// Gets an getter for Specimen Carrier On Stage.
        /// </summary>
        public ISpecimenCarrierOnStagePresent SpecimenCarrierOnStagePresent
        {
            get { return loadLock.specimenCarrierOnStagePresent; }
        }

        /// <summary>
        /// Gets an getter for the lid state.
        /// </summary>
        public ISdbLoadLockLidState LidState
        {
            get { return loadLock.LidState; }
        }

        /// <summary>
        /// Gets an getter for the leveling inflate state.
        /// </summary>
        public ISdbLoadLockLevelingDeflated IsLevelingDeflated
        {
            get { return loadLock.IsLevelingDeflated; }
        }
    }
}
