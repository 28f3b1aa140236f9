/*
 * Maps specimen exchange onto the instrument object model. SpecimenExchangeFunctionGroup is the
 * entry point: its constructor builds the load-lock exchange device, the load lock and the EFEM
 * device, and takes the chamber from the vacuum group. It also creates the holder, holder list,
 * sample holder list, radius and sample wrappers by object-model name. Load and Unload go to the
 * first usable target among the load-lock exchange device, the load lock and the chamber pump or
 * vent, gated by an application setting. WaferHolderList and HolderEnumerator give access to
 * holders by ID, and each request builds a fresh MultiSampleHolder from the holder configuration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;

using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Instrument;
using Rendario.Applications.SAL.Stage;
using Rendario.Applications.SAL.Vacuum;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class SpecimenCarrierOnStagePresent : ObjectModelParameterBoolean, ISpecimenCarrierOnStagePresent
    {
        #region Constructors
        public SpecimenCarrierOnStagePresent(ISessionInformation sessionInfo, string objectName) : base(sessionInfo,objectName)
        {
        }

        #endregion

    }

    internal class SdbLoadLockLevelingDeflated : ObjectModelControlItemBoolean, ISdbLoadLockLevelingDeflated
    {
        #region Constructors
        public SdbLoadLockLevelingDeflated(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #endregion

    }

    internal class SpecimenExchange : ObjectModelObject, ISpecimenExchangeState
    {
        #region Constructors
        public SpecimenExchange(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            
        }

        #endregion}

        public void ExecutePostLoadActions()
        {
            // GetOMObject is asked for the server instance on each call, as in ActualValue below,
            // so no instance is kept in a field here.
            Rendario.XT.Instrument.gen.ISpecimenExchange omInstanz = GetOMObject<Rendario.XT.Instrument.gen.ISpecimenExchange>();
            omInstanz.ExecutePostLoadActions();
        }

        #region IActualValue<SpecimenExchangeState> Members

        public SpecimenExchangeState ActualValue
        {
            get
            {
                Rendario.XT.Instrument.gen.ISpecimenExchange omInstanz = GetOMObject<Rendario.XT.Instrument.gen.ISpecimenExchange>();
                return omInstanz.State;
            }
        }

    
        #endregion

        private event EventHandler<EventArgs<SpecimenExchangeState>> actualValueChanged;

        private void SpecimenExchange_OnStateChanged(Rendario.XT.Instrument.gen.SpecimenExchangeState state)
        {            
            EventHandler<EventArgs<SpecimenExchangeState>> eventHandler = actualValueChanged;
            if (eventHandler != null)
            {
                eventHandler(this, new EventArgs<SpecimenExchangeState>(state));
            }
        }
    }

	/// @ref RENDARIO.Applications.SAL.SpecimenExchange.ISpecimenTypeIdPropertyBrowse
	public class SpecimenTypeIdPropertyBrowse : ObjectModelParameterString, ISpecimenTypeIdPropertyBrowse
	{   
		const string ObjectAddress = "Instrument.Alignments.Exchange.SpecimenTypeIDPropertyBrowse";
		/// @cond INTERNAL
		#region Constructors
		public SpecimenTypeIdPropertyBrowse(ISessionInformation sessionInfo) : base(sessionInfo, ObjectAddress)
		{
		}
		#endregion
		/// @endcond
	}

    /// @cond INTERNAL
    internal class WaferHolderList : ObjectModelObject, IHolderList
    {
        private IHolderUserName holderUserName;
        /// <summary>
        /// CurrentHolder reads this to choose which holder to build. It starts as the wrapper for
        /// the load-lock holder's HolderID path, but the HolderID setter can replace it.
        /// </summary>
        private IHolderID holderID;
        /// <summary>
        /// Kept because every holder built by CurrentHolder, the indexer and the enumerator needs
        /// the session.
        /// </summary>
        private ISessionInformation savedSessionInfo;
        /// <summary>
        /// Overwritten on every CurrentHolder read, so it holds only the last result.
        /// </summary>
        private IMultiSampleHolder2 currentHolder;

        private string holderIdOmName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.HolderID";
        private string holderNameOmName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.HolderUserName";

        #region Constructors
        public WaferHolderList(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            savedSessionInfo = sessionInfo;
            holderUserName = SalLogger.Create<HolderUserName, IHolderUserName>(sessionInfo, holderNameOmName);
            holderID = SalLogger.Create<HolderID, IHolderID>(sessionInfo, holderIdOmName);
        }
        #endregion

        #region IHolderList Members

        public IHolderID HolderID
        {
            get
            {
                return holderID;
            }
            set
            {
                // Only the setter checks availability; the getter returns the stored wrapper even
                // when the holder object is unavailable.
                if (!IsAvailable)
                {
                    throw new SALException("Holder OM is not available");
                }

                holderID = value;
            }
        }

        public IHolder CurrentHolder
        {
            get
            {
                if (!IsAvailable)
                {
                    throw new SALException("Holder OM is not available");
                }

                // A negative ID creates no new holder, so null is returned.
                currentHolder = null;
                // IDs of 0 and above build a new MultiSampleHolder from the holder configuration
                // on every read of this property.
                if (holderID.ActualValue >= 0)
                {
                    currentHolder = SalLogger.Create<MultiSampleHolder, IMultiSampleHolder2>(savedSessionInfo, OmHolderConfig, holderID.ActualValue);
                }
                
                if (currentHolder != null)
                {
                    return currentHolder;
                }
                else
                {
                    SalLogger.Log("Could not find current holder.");
                    return null;
                }
            }
        }

        public bool IsHolderIdValid(int id)
        {
            if (!IsAvailable)
            {
                throw new SALException("Holder OM is not available");
            }

            // Validity is decided by the server's holder configuration, not by a local range.
            return OmHolderConfig.IsHolderIDValid(id);
        }
        #endregion

        #region IReadOnlyDictionary<int, IHolder> Members

        public IHolder this[int id]
        {
            get
            {
                if (!IsAvailable)
                {
                    throw new SALException("Holder OM is not available");
                }

                // Example: if the configuration accepts ID 3, this[3] returns a new holder for 3
                // on each call, and an ID it rejects raises IndexOutOfRangeException instead of
                // returning null.
                if (OmHolderConfig.IsHolderIDValid(id))
                {
                    return SalLogger.Create<MultiSampleHolder, IMultiSampleHolder2>(savedSessionInfo, OmHolderConfig, id);
                }
                throw new IndexOutOfRangeException(String.Format("Holder ID {0} is invalid.", id));
            }
        }
        #endregion

        #region IEnumerable<IHolder> Members

        public IEnumerator<IHolder> GetEnumerator()
        {
            if (!IsAvailable)
            {
                throw new SALException("Holder OM is not available");
            }

            // Each enumeration gets its own enumerator, so separate loops over the list do not
            // share a position.
            return new HolderEnumerator(savedSessionInfo, OmHolderConfig);
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            if (!IsAvailable)
            {
                throw new SALException("Holder OM is not available");
            }

            return new HolderEnumerator(savedSessionInfo, OmHolderConfig);
        }

        #endregion



        /// <summary>
        /// Provides access to the OM server instance
        /// that represents the holder configuration
        /// </summary>
        private IHolderConfig OmHolderConfig
        {
            get
            {
                // Fetched through GetOMObject on each access, so every member above asks for it
                // again.
                return GetOMObject<IHolderConfig>();
            }
        }
    }

    /// <summary>
    /// Walks holder IDs in ascending order and stops only at those the holder configuration
    /// accepts. Current builds a holder for the ID where MoveNext last stopped.
    /// </summary>
    public class HolderEnumerator : IEnumerator<IHolder>
    {
        private IHolderConfig omHolderConfig;
        private ISessionInformation sessioninfo;

        /// <summary>
        /// With the increment before the check, IDs IdStart to IdEnd are tested, because the
        /// index starts at IdStart - 1 and is raised first.
        /// </summary>
        const int IdEnd = 31;
        const int IdStart = 0;

        int idIndex = IdStart - 1;

        internal HolderEnumerator(ISessionInformation sessionInfo, IHolderConfig omHolderConfig)
        {
            this.omHolderConfig = omHolderConfig;
            this.sessioninfo = sessionInfo;
        }

        #region IEnumerator<IHolder> Members

        public IHolder Current
        {
            get
            {
                return GetCurrent();
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region IEnumerator Members

        object IEnumerator.Current
        {
            get { return GetCurrent(); }
        }

        /// <summary>
        /// Example: if only IDs 2 and 5 are valid, the first call tests 0, 1 and 2 and stops at 2,
        /// the second tests 3 to 5, and the third tests 6 to 31 and returns false. Once idIndex
        /// reaches 31, further calls return false without querying the server.
        /// </summary>
        public bool MoveNext()
        {
            while (idIndex < IdEnd)
            {
                idIndex++;

                if (omHolderConfig.IsHolderIDValid(idIndex))
                {
                    return true; 
                }
            }

            return false;
        }

        /// <summary>
        /// Resetting to IdStart - 1 makes the next MoveNext test IdStart again.
        /// </summary>
        public void Reset()
        {
            idIndex = IdStart - 1;
        }

        #endregion

        private IHolder GetCurrent()
        {
            // A new holder is built on each read of Current, so two reads at the same position
            // yield two objects.
            return SalLogger.Create<MultiSampleHolder, IHolder>(sessioninfo, omHolderConfig, idIndex);
        } 
    }
    /// @endcond

    /// @cond INTERNAL
    class OMObjectEFEMExchangeDevice : ExchangeDevice, IEFEMExchangeDevice
    {
        private ICanPerformChamberActions canPerformChamberActions;
        private IEFEMState efemState;
        private IHint hint;

        /// <summary>
        /// The child wrappers are addressed by appending .CanPerformChamberActions and .EFEMState
        /// to this device's object name.
        /// </summary>
        public OMObjectEFEMExchangeDevice(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            canPerformChamberActions = SalLogger.Create<CanPerformChamberActions, ICanPerformChamberActions>(sessionInfo, objectName + ".CanPerformChamberActions");
            efemState = SalLogger.Create<EFEMState, IEFEMState>(sessionInfo, objectName + ".EFEMState");
        }

        #region IEFEMExchangeDevice Members

        public IHint Hint
        {
            get
            {
                return hint;
            }
        }

        public ICanPerformChamberActions CanPerformChamberActions
        {
            get
            {
                return canPerformChamberActions;
            }
        }

        public IEFEMState EfemState
        {
            get
            {
                return efemState;
            }
        }

        #endregion
    }
    /// @endcond

    /// @ingroup SALInterfaces
    /// @brief The Featurr of SAL
    /// @ref RENDARIO.Applications.SAL.SpecimenExchange.ISpecimenExchangeFunctionGroupInterface
    public class SpecimenExchangeFunctionGroup : FunctionGroup, ISpecimenExchange, IExchangeDevices, ISdbLoadLock
    {
        private IChamber chamber;
        /// <summary>
        /// Built in InitializeSpecimenExchangeFunctionGroup and used by Load, Unload and
        /// LoadUnloadAllowed. It is a different instance from the one Initialize puts into
        /// exchangeDevices.
        /// </summary>
        private OMObjectILoadLockExchangeDevice loadLockExchangeDevice;
        private OMObjectEFEMExchangeDevice efemExchangeDevice;
        /// <summary>
        /// Backs the load-lock paths of Load and Unload, every ISdbLoadLock member, and the clamp,
        /// lid, leveling and carrier-presence members.
        /// </summary>
        private OMObjectLoadLock loadLock;

        /// <summary>
        /// Filled only by Initialize: the load-lock device first, then the EFEM device, each only
        /// if available. Devices and GetExchangeDevice read this list, not the fields above.
        /// </summary>
        private List<IExchangeDevice> exchangeDevices = new List<IExchangeDevice>();

        public SpecimenExchangeFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo, IVacuum vacuum) : base(configuration, sessionInfo)
        {
            // Runs first so the device fields exist before anything else is set up. A null vacuum
            // leaves chamber null, which removes the pump and vent fallback from Load and Unload.
            InitializeSpecimenExchangeFunctionGroup(configuration, sessionInfo);
            if (vacuum != null)
            {
                chamber = vacuum.Chamber;
            }

            // The holder and the holder list share one object name, while the sample holder list
            // is a WaferHolderList under the load-lock exchange device.
            holder = SalLogger.Create<Holder, IHolder>(sessionInfo, HolderObjectModelName);
            holderList = SalLogger.Create<HolderList, IHolderList>(sessionInfo, HolderObjectModelName);
            // Created directly rather than through SalLogger.Create; it is exposed as
            // SpecimenExchangeState and used by ExecutePostLoadActions.
            specimenExchange = new SpecimenExchange(sessionInfo, "Instrument.SpecimenExchange");
            sampleHolderList = SalLogger.Create<WaferHolderList, IHolderList>(sessionInfo, SampleHolderObjectModelName);
            specimenRadius = new global::SpecimenRadius(sessionInfo, SpecimenRadiusObjectModelName);
            IsSampleExchanging = SalLogger.Create<ParameterBoolean, IActualValue<bool>>(sessionInfo, IsSampleExchangingObjectModelName);
            ToolSamples = SalLogger.Create<ToolSamples, IToolSamples>(sessionInfo, SdbSampleObjectModelName);
            GridHolderProvider = SalLogger.Create<GridHolderProvider, IGridHolderProvider>(sessionInfo, GridHolderProviderObjectModelName);
            GridPositionConvertor = SalLogger.Create<GridPositionConvertor, IGridPositionConvertor>(sessionInfo, GridPositionConvertorObjectModelName);
        }

        public void InitializeSpecimenExchangeFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            loadLockExchangeDevice = new OMObjectILoadLockExchangeDevice(sessionInfo, LoadlockExchangeDeviceObjectModelName);
            loadLock = new OMObjectLoadLock(sessionInfo, LoadLockObjectModelName);
            efemExchangeDevice = new OMObjectEFEMExchangeDevice(sessionInfo, EFEMExchangeDeviceObjectModelName);
        }

        protected override void Initialize()
        {
            // These are new instances created for the list, and a device is listed only when
            // IsAvailable is true at this point.
            ILoadLockExchangeDevice loadLockExchangeDevice = SalLogger.Create<OMObjectILoadLockExchangeDevice, ILoadLockExchangeDevice>(this.SessionInfo, LoadlockExchangeDeviceObjectModelName);
            if (loadLockExchangeDevice.IsAvailable)
            {
                exchangeDevices.Add(loadLockExchangeDevice);
            }

            IEFEMExchangeDevice eFEMExchangeDevice = SalLogger.Create<OMObjectEFEMExchangeDevice, IEFEMExchangeDevice>(this.SessionInfo, EFEMExchangeDeviceObjectModelName);
            if (eFEMExchangeDevice.IsAvailable)
            {
                exchangeDevices.Add(eFEMExchangeDevice);
            }
        }

        //This function is added to prevent the load and unload if Airlock is enabled.
        public bool LoadUnloadAllowed
        {
            get
            {
                // Example: with the load-lock exchange device available, H400_Override set to True
                // allows loading. False, an empty or missing value, or text such as yes that
                // Convert.ToBoolean rejects all give false. Without that device the answer is
                // always true.
                if (loadLockExchangeDevice != null && loadLockExchangeDevice.IsAvailable)
                {
                    string Airlock = ConfigurationManager.AppSettings["H400_Override"];
                    if (!string.IsNullOrEmpty(Airlock))
                    {
                        try
                        {
                            // A parse failure is swallowed, so it falls through to the false
                            // result below.
                            return Convert.ToBoolean(Airlock);
                        }
                        catch
                        {
                        }
                    }
                    return false;
                }
                else { return true; }
            }
        }

        #region ISpecimenExchange Members

        public void Load()
        {
            if (LoadUnloadAllowed)
            {
                // Only the first usable path runs: the load-lock exchange device, else the load
                // lock, else starting the chamber pump. With none of them, or when
                // LoadUnloadAllowed is false, the call does nothing and raises no error.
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
                    chamber.Pump.Start();
                }
            }
        }

        public void Unload()
        {
            if (LoadUnloadAllowed)
            {
                // Mirrors Load: the load-lock exchange device unloads, else the load lock unloads,
                // else the chamber is vented.
                if (loadLockExchangeDevice != null && loadLockExchangeDevice.IsAvailable)
                {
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
        }

        public void LoadFromPumped()
        {

            // Unlike Load, there is no load-lock exchange device or chamber fallback; only an
            // available load lock does anything.
            if (LoadUnloadAllowed)
            {
                if (loadLock != null && loadLock.IsAvailable)
                {
                    loadLock.LoadFromPumped();
                }
            }
        }

        public void UnloadAndKeepPumped()
        {

            if (LoadUnloadAllowed)
            {
                if (loadLock != null && loadLock.IsAvailable)
                {
                    loadLock.UnloadAndKeepPumped();
                }
            }
        }

        public IHolder Holder { get { return holder; } }

        public IExchangeDevices ExchangeDevices
        {
            get { return this; }
        }

        /// <summary>
        /// To support ISdbLoadLock
        /// </summary>
        void ISdbLoadLock.Load()
        {
            // The ISdbLoadLock members call the load lock directly, without LoadUnloadAllowed or
            // an availability check, so they act even where the public Load and Unload would do
            // nothing.
            loadLock.Load();
        }

        /// <summary>
        /// To support ISdbLoadLock
        /// </summary>
        void ISdbLoadLock.Unload()
        {
            loadLock.Unload();
        }

        /// <summary>
        /// To support ISdbLoadLock
        /// </summary>
        void ISdbLoadLock.Determine()
        {
            loadLock.Determine();
        }

        /// <summary>
        /// To support ISdbLoadLock
        /// </summary>
        bool ISdbLoadLock.IsInstalled
        {
            // Only this member tests for a missing or unavailable load lock.
            get { return loadLock != null && loadLock.IsAvailable; }
        }

        string ISdbLoadLock.State
        {
            get { return loadLock.State; }
        }

        SdbLoadLockState ISdbLoadLock.StateAsEnum
        {
            // A fixed value, independent of the load lock's State string.
            get { return SdbLoadLockState.BaseState; }
        }

        event EventHandler<EventArgs<SdbLoadLockState>> ISdbLoadLock.Changed
        {
            // Handlers passed to add are discarded, so subscribers to this event are never called.
            add { }
            remove { }
        }

        #endregion

        #region IExchangeDevices

        public IList<IExchangeDevice> Devices
        {
            get { return exchangeDevices; }
        }

        public T GetExchangeDevice<T>() where T : IExchangeDevice
        {
            // Returns the first device in list order that is a T, so the load-lock device comes
            // before the EFEM device when both match. With no match the result is default(T),
            // which is null for reference types.
            T target = default(T);
            foreach (var device in exchangeDevices)
            {
                if (device is T)
                {
                    target = (T)device;
                    break;
                }
            }
            return target;
        }
        #endregion

        #region ISpecimenExchange Members


        public void ExecutePostLoadActions()
        {
            specimenExchange.ExecutePostLoadActions();
        }

        /// <summary>
        /// Clamp, UnClamp and the lid and leveling methods go straight to the load lock, with none
        /// of the availability or setting checks that Load uses.
        /// </summary>
        public void Clamp()
        {
            loadLock.Clamp();
        }

        public void UnClamp()
        {
            loadLock.Unclamp();
        }

        public void OpenLid()
        {
            loadLock.OpenLid();
        }

        public void CloseLid()
        {
            loadLock.CloseLid();
        }

        public void DeflateLeveling()
        {
            loadLock.DeflateLeveling();
        }

        #endregion

        #region Members
        private readonly IHolder holder;
        private readonly IHolderList holderList;
        private readonly IHolderList sampleHolderList;
        private readonly ISpecimenRadius specimenRadius;

        private SpecimenExchange specimenExchange;
        #endregion
        #region members

        public ISpecimenExchangeState SpecimenExchangeState
        {
            get { return specimenExchange; }
        }
        #endregion
        #region members
        public IHolderList Holders
        {
            get { return holderList; }
        }

        public IHolderList SampleHolders
        {
            get { return sampleHolderList; }
        }

        public ISpecimenRadius SpecimenRadius
        {
            get { return specimenRadius; }
        }

        /// @ref RENDARIO.Applications.SAL.SpecimenExchange.ISpecimenExchange.IsSampleExchanging
        public IActualValue<bool> IsSampleExchanging { get; private set; }

        /// @ref RENDARIO.Applications.SAL.SpecimenExchange.ISpecimenExchange.ToolSamples
        public IToolSamples ToolSamples { get; private set; }

        /// @ref RENDARIO.Applications.SAL.SpecimenExchange.ISpecimenExchange.SpecimenCarrierOnArmPresent
        public ISpecimenCarrierOnArmPresent SpecimenCarrierOnArmPresent
        {
            // Read from the load lock's fields on every access, so these follow whatever the load
            // lock currently holds.
            get { return loadLock.specimenCarrierOnArmPresent; }
        }

        /// @ref RENDARIO.Applications.SAL.SpecimenExchange.ISpecimenExchange.SpecimenCarrierOnStagePresent
        public ISpecimenCarrierOnStagePresent SpecimenCarrierOnStagePresent
        {
            get { return loadLock.specimenCarrierOnStagePresent; }
        }
        /// @ref RENDARIO.Applications.SAL.SpecimenExchange.ISpecimenExchange.GridHolderProvider
        public IGridHolderProvider GridHolderProvider { get; private set; }

        /// @ref RENDARIO.Applications.SAL.SpecimenExchange.ISpecimenExchange.GridPositionConvertor
        public IGridPositionConvertor GridPositionConvertor { get; private set; }
        #endregion

        #region ISdbLoadLock Members


        public ISdbLoadLockLidState LidState
        {
            // Like the carrier members, these read straight from the load lock.
            get { return loadLock.LidState; }
        }

        public ISdbLoadLockLevelingDeflated IsLevelingDeflated
        {
            get { return loadLock.IsLevelingDeflated; }
        }

	    #endregion

        #region Constants

        /// <summary>
        /// This path is also the parent of the sample holder path below and of the holder ID and
        /// name paths used by WaferHolderList.
        /// </summary>
        const string LoadlockExchangeDeviceObjectModelName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice";
        const string EFEMExchangeDeviceObjectModelName = "Instrument.SpecimenExchange.ExchangeDevices.EquipmentFrontEndModule";
        const string GridHolderProviderObjectModelName = "Instrument.SpecimenExchange.GridHolders";
        const string GridPositionConvertorObjectModelName = "Instrument.SpecimenExchange.GridPositionConvertor";
        const string LoadLockObjectModelName = "Instrument.Options.LoadLock";
        const string HolderObjectModelName = "Instrument.SpecimenExchange.Holder";
        const string SampleHolderObjectModelName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder";
        const string SpecimenRadiusObjectModelName = "Instrument.Alignments.Exchange.SpecimenRadius";
        const string IsSampleExchangingObjectModelName = "Instrument.SpecimenExchange.IsSampleExchanging";
        const string SdbSampleObjectModelName = "Instrument.SpecimenExchange.Samples";

        #endregion
    }

}
