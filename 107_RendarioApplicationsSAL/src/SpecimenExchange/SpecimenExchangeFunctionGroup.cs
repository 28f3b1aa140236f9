/*
 * Gathers specimen exchange for a tool into one function group that answers several interfaces at
 * once. The constructor reads the loader type from OffLineSalConfigurationSingleton and builds a
 * holder list for that type, or none. It wraps the exchange state, the holder list and two
 * exchange devices in SalProxyHelper, and obtains object-model members through SalLogger.Create.
 * The load lock device receives three private callbacks, which set the exchange state and check
 * the current holder ID. Load-lock state and the two carrier-present flags live only in private
 * fields, which the ISdbLoadLock members and Clamp and UnClamp change.
 */
using Rendario.Applications.SAL.Infrastructure;


namespace Rendario.Applications.SAL.SpecimenExchange
{
    using Rendario.Applications.SAL.Instrument;
    using Rendario.Applications.SAL.Positioning;
    using Rendario.Common.Quantities;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    public class SpecimenExchangeFunctionGroup : FunctionGroup, ISpecimenExchange, IExchangeDevices, ISdbLoadLock
    {
        /// <summary>
        /// Read once in the constructor. It picks which holders CreateHolderList builds and is also
        /// passed to the load lock device.
        /// </summary>
        private readonly SpecimenExchangeMechanism loaderType;

        /// <summary>
        /// Proxy is handed out as SpecimenExchangeState, while the load and unload callbacks set
        /// the state through ClassInstance of this same helper.
        /// </summary>
        private readonly SalProxyHelper<SpecimenExchange, ISpecimenExchangeState> specimenExchange;

        /// <summary>
        /// Filled at construction with two entries, the load lock proxy first and the EFEM proxy
        /// second; GetExchangeDevice searches them in that order.
        /// </summary>
        private readonly IList<IExchangeDevice> exchangeDeviceList;

        /// <summary>
        /// Stays null when the loader type builds no holders, and Holder, SampleHolders and Holders
        /// then return null.
        /// </summary>
        private readonly SalProxyHelper<WaferHolderList, IHolderList> holderList;

        /// <summary>
        /// Object model names under which the constructor creates the grid holder provider, the
        /// grid position convertor, the exchanging flag and the sample objects.
        /// </summary>
        private const string GridHolderProviderObjectName = "Instrument.SpecimenExchange.GridHolders";

        private const string GridPositionConvertorObjectModelName = "Instrument.SpecimenExchange.GridPositionConvertor";

        private const string IsSampleExchangingObjectModelName = "Instrument.SpecimenExchange.IsSampleExchanging";

        private const string SdbSampleObjectModelName = "Instrument.SpecimenExchange.Samples";

        //instance variables just for keeping offline track of in case some funcitonality may depend on this state
        private SdbLoadLockState sbdLoadlockEnumState = SdbLoadLockState.enLoadLockStateUnknown;
        /// <summary>
        /// Both flags start false, the default for bool, and both ISdbLoadLock load and unload set
        /// the arm flag false and the stage flag true.
        /// </summary>
        private CarrierPresentValue SpecimenOnArmPresentflag = new CarrierPresentValue();
        private CarrierPresentValue SpecimenOnStagePresentflag = new CarrierPresentValue();

        public SpecimenExchangeFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            // The assembly directory is only written to the log; nothing else in the constructor
            // reads it.
            string currentDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            SalLogger.Log(string.Format("Path is {0}", currentDirectory));

            // This must be assigned before CreateHolderList runs, because that method switches on
            // it.
            this.loaderType = OffLineSalConfigurationSingleton.GetConfiguration().LoaderType;

            this.specimenExchange = new SalProxyHelper<SpecimenExchange, ISpecimenExchangeState>(new SpecimenExchange());
            // CreateHolderList returns null for loader types it does not handle, and holderList is
            // then left null.
            WaferHolderList holderList = this.CreateHolderList();
            if (holderList != null)
            {
                this.holderList = new SalProxyHelper<WaferHolderList, IHolderList>(holderList);
            }
           

            // The device gets this object's private callbacks. Load and unload progress it reports
            // updates the specimen exchange state, and its holder check compares against the
            // current holder ID.
            LoadLockExchangeDevice loadLockExchangeDevice = new LoadLockExchangeDevice(this.loaderType, this.SimLoadActions, this.SimUnloadActions, this.VerifyHolderID);
            EFEMExchangeDevice efemExchangeDevice = new EFEMExchangeDevice(sessionInfo);
            // Only the SalProxyHelper proxies are stored, not the device instances or the helpers.
            this.exchangeDeviceList = new List<IExchangeDevice>
                                      {
                                          new SalProxyHelper<LoadLockExchangeDevice, ILoadLockExchangeDevice>(loadLockExchangeDevice).Proxy,
                                          new SalProxyHelper<EFEMExchangeDevice, IEFEMExchangeDevice>(efemExchangeDevice).Proxy
                                      };

            this.SpecimenRadius = new SpecimenRadius();

            // Each object-model member comes from SalLogger.Create with the session and its object
            // name, typed by the interface that the property exposes.
            this.IsSampleExchanging = SalLogger.Create<ParameterBoolean, IActualValue<bool>>(sessionInfo, IsSampleExchangingObjectModelName);
            this.ToolSamples = SalLogger.Create<ToolSamples, IToolSamples>(sessionInfo, SdbSampleObjectModelName);

            this.GridHolderProvider = SalLogger.Create<GridHolderProvider, IGridHolderProvider>(sessionInfo, GridHolderProviderObjectName);
            this.GridPositionConvertor = SalLogger.Create<GridPositionConvertor, IGridPositionConvertor>(sessionInfo, GridPositionConvertorObjectModelName);
        }

        private WaferHolderList CreateHolderList()
        {
            // LoadLock gets four holders, and Efem and SpecimenTransferKit share a one-holder
            // list. Any other value is logged and yields null.
            switch (loaderType)
            {
                // Though written first, the default label matches only when no case label fits;
                // the order of labels in a C# switch does not affect matching.
                default:
                    SalLogger.Log(string.Format("Loader type set to {0}. Setting holder object to Null.", this.loaderType));
                    return null;
                case SpecimenExchangeMechanism.LoadLock:
                    // One wafer sample list and one holder sample list are shared by every holder
                    // built in this case.
                    List<ISample> samples = new List<ISample>
                                            {
                                                new WaferSample(0, "Sample Batch ID", "Container ID", "Wafer ID", "Generic Wafer Sample")                                         
                                           };
                    SampleList wafer300Samples = new SampleList(samples);

                    List<IHolderSample> holderSamples = new List<IHolderSample>
                                                        {
                                                            new HolderSample
                                                            {
                                                                Name = "300mm wafer",
                                                                SampleTrackingType = SampleTrackingType.enSampleTrackingWafer
                                                            }
                                                        };
                    HolderSampleList holderSampleList = new HolderSampleList(holderSamples);

                    // load lock: Standard Holder, Full capability
                    const double holderRadius = 0.3;
                    // All four holders use radius 0.3 and get IDs 1, 2, 4 and 25. WaferHolderList
                    // starts its current ID at 25, so the holder named HT is current right after
                    // construction.
                    MultiSampleHolder standardHolder = new MultiSampleHolder(1,
                                                                             false,
                                                                             true,
                                                                             "Standard",
                                                                             new Length(holderRadius),
                                                                             wafer300Samples,
                                                                             holderSampleList);

                    // MLPM: MLPM Only Holder, Single Processing Station Only
                    MultiSampleHolder mlpmOnlyHolder = new MultiSampleHolder(2,
                                                                             true,
                                                                             false,
                                                                             "MLPM Only",
                                                                             new Length(holderRadius),
                                                                             wafer300Samples,
                                                                             holderSampleList);

                    //  MLPM - no flip Holder, Single Processing Only, No Flip
                    MultiSampleHolder mlpmOnlyNoFlipHolder = new MultiSampleHolder(4,
                                                                                   false,
                                                                                   false,
                                                                                   "MLPM Only - No Flip",
                                                                                   new Length(holderRadius),
                                                                                   wafer300Samples,
                                                                                   holderSampleList);

                    // Ultimo 25: Ultimo 25 Holder, Full Capability
                    MultiSampleHolder ultimo25Holder = new MultiSampleHolder(25,
                                                                             true,
                                                                             true,
                                                                             "HT",
                                                                             new Length(holderRadius),
                                                                             wafer300Samples,
                                                                             holderSampleList);

                    return new WaferHolderList(new List<MultiSampleHolder>
                                               {
                                                   standardHolder,
                                                   mlpmOnlyHolder,
                                                   mlpmOnlyNoFlipHolder,
                                                   ultimo25Holder
                                               });

                // The only holder here has ID 1, while WaferHolderList starts the current ID at
                // 25. CurrentHolder and Holder therefore resolve only after HolderID.ActualValue
                // is set to 1, and throw IndexOutOfRangeException before that.
                case SpecimenExchangeMechanism.Efem:
                case SpecimenExchangeMechanism.SpecimenTransferKit:
                    List<ISample> samples1 = new List<ISample>
                                            {
                                                new WaferSample(0, "Sample Batch ID", "Container ID", "Wafer ID", "Generic Wafer Sample")                                         
                                           };
                    SampleList wafer300Samples1 = new SampleList(samples1);

                    List<IHolderSample> holderSamples1 = new List<IHolderSample>
                                                        {
                                                            new HolderSample
                                                            {
                                                                Name = "300mm wafer",
                                                                SampleTrackingType = SampleTrackingType.enSampleTrackingWafer
                                                            }
                                                        };
                    HolderSampleList holderSampleList1 = new HolderSampleList(holderSamples1);

                    // load lock: Sample Wafer Holder
                    const double holderRadius1 = 0.3;
                    MultiSampleHolder standardHolder1 = new MultiSampleHolder(1,
                                                                             false,
                                                                             true,
                                                                             "Standard",
                                                                             new Length(holderRadius1),
                                                                             wafer300Samples1,
                                                                             holderSampleList1);

                    return new WaferHolderList(new List<MultiSampleHolder>
                                               {
                                                   standardHolder1
                                               });
                    
            }

        }

        #region ExchangeDevices

        /// <summary>
        /// Always true; no state kept in this class blocks a load or an unload.
        /// </summary>
        public bool LoadUnloadAllowed
        {
            get
            {
                return true;
            }
        }

        #endregion // ExchangeDevices

        #region ILoadLock

        public void Load()
        {
        }

        public void LoadAsync()
        {
        }

        public void Unload()
        {
        }

        public void LoadFromPumped()
        {
        }

        public void UnloadAndKeepPumped()
        {
        }

        public void UnloadAsync()
        {
        }

        public void OpenLid()
        {
        }

        public void CloseLid()
        {
        }

        public IHolder Holder
        {
            get
            {
                // A null list gives null. Otherwise CurrentHolder throws when no holder, or more
                // than one, has the current ID.
                if (this.holderList != null)
                {
                     return this.holderList.Proxy.CurrentHolder;
                }
                else
                {
                    return null;
                }
            } 
        }

        /// <summary>
        /// As an explicit implementation, this is reached only through an ISdbLoadLock reference;
        /// callers typed as this class get the public Load instead.
        /// </summary>
        void ISdbLoadLock.Load()
        {
            this.sbdLoadlockEnumState = SdbLoadLockState.enLoadLockStateUnknown; //reset this value
            //...and now though none of the following may matter seting Reasonable states for clamp, etc.
            this.SpecimenOnArmPresentflag.ActualValue = false;
            this.SpecimenOnStagePresentflag.ActualValue = true;
        }

        void ISdbLoadLock.Unload()
        {
            // Sets the tracked state to NoWafer, and gives the carrier flags the same values as
            // Load does.
            this.sbdLoadlockEnumState = SdbLoadLockState.enLoadLockStateNoWafer;
            this.SpecimenOnArmPresentflag.ActualValue = false;
            this.SpecimenOnStagePresentflag.ActualValue = true;
        }

        void ISdbLoadLock.Determine()
        {
            // Lifted is the same value that UnClamp sets.
            this.sbdLoadlockEnumState =  SdbLoadLockState.enLoadLockStateLifted;

        }

        bool ISdbLoadLock.IsInstalled
        {
            get { return false; }
        }

        /// <summary>
        /// This is a fixed string that does not follow StateAsEnum; read StateAsEnum for the value
        /// the methods here change.
        /// </summary>
        string ISdbLoadLock.State
        {
            get { return "enLoadLockStateUnloaded"; }
        }

        /// <summary>
        /// Starts as enLoadLockStateUnknown. Load resets it to that value, Unload and Clamp set
        /// NoWafer, and Determine and UnClamp set Lifted.
        /// </summary>
        SdbLoadLockState ISdbLoadLock.StateAsEnum
        {
            get { return sbdLoadlockEnumState; }
        }

        ISdbLoadLockLidState ISdbLoadLock.LidState
        {
            get { return null; }
        }

        /// <summary>
        /// Both accessors discard the handler, so subscribers get no notice when StateAsEnum
        /// changes.
        /// </summary>
        event EventHandler<EventArgs<SdbLoadLockState>> ISdbLoadLock.Changed
        {
            add { }
            remove { }
        }

        public ISdbLoadLockLevelingDeflated IsLevelingDeflated
        {
            get { return null; }
        }

        #endregion // ILoadLock

        /// <summary>
        /// The group itself implements IExchangeDevices, so this returns the same object, with the
        /// same Devices list.
        /// </summary>
        public IExchangeDevices ExchangeDevices
        {
            get
            {
                return this;
            }
        }

        public ISpecimenRadius SpecimenRadius { get; private set; }

        #region ISpecimenExchange Members

        public void ExecutePostLoadActions()
        {
        }

        public ISpecimenExchangeState SpecimenExchangeState
        {
            get
            {
                // SimLoadActions and SimUnloadActions change this state through ClassInstance of
                // the same helper that supplies this Proxy.
                return this.specimenExchange.Proxy;
            }
        }

        public IHolderList SampleHolders
        {
            get
            {
                // Same proxy that Holders returns; null when the loader type built no holder list.
                if (this.holderList != null)
                {
                    return this.holderList.Proxy;
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion // ISpecimenExchange

        #region IExchangeDevices Members

        public IList<IExchangeDevice> Devices
        {
            get
            {
                // The stored list itself is returned, so a caller that changes it also changes
                // what GetExchangeDevice searches.
                return this.exchangeDeviceList;
            }
        }

        /// <summary>
        /// Returns the first device in list order that is a T, or default(T), which is null for
        /// reference types, when none matches. With T as IExchangeDevice, the first non-null entry,
        /// the load lock proxy, is returned.
        /// </summary>
        public T GetExchangeDevice<T>() where T : IExchangeDevice
        {
            T result = default(T);
            foreach (IExchangeDevice exchangeDevice in this.exchangeDeviceList)
            {
                // The type test runs on the stored proxy objects, not on the wrapped
                // LoadLockExchangeDevice or EFEMExchangeDevice instances.
                if (exchangeDevice is T)
                {
                    result = (T)exchangeDevice;
                    // Stopping here keeps the first match when several entries are a T.
                    break;
                }
            }

            return result;
        }

        #endregion // IExchangeDevices Members

        #region IHolderView Members

        public IHolderList Holders
        {
            get
            {
                if (this.holderList != null)
                {
                    return this.holderList.Proxy;
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion // IHolderView

        #region Offline Support

        /// <summary>
        /// Busy takes precedence over complete. (true, true) gives Busy, (false, true) gives Loaded
        /// and (false, false) gives Unloaded.
        /// </summary>
        private void SimLoadActions(bool busy, bool complete)
        {
            SAL.SpecimenExchangeState state;
            if (busy)
            {
                state = SAL.SpecimenExchangeState.enVacuumEntryControlStateBusy;
            }
            else 
            {
                state = complete ? SAL.SpecimenExchangeState.enVacuumEntryControlStateLoaded : SAL.SpecimenExchangeState.enVacuumEntryControlStateUnloaded;
            }

            this.specimenExchange.ClassInstance.SetSpecimenExchangeState(state);
        }

        /// <summary>
        /// After an unload that is no longer busy, the state is set to Unloaded.
        /// </summary>
        private void SimUnloadActions(bool busy)
        {
            // There is no Loaded outcome on this path: busy gives Busy and anything else gives
            // Unloaded.
            this.specimenExchange.ClassInstance.SetSpecimenExchangeState(busy ? SAL.SpecimenExchangeState.enVacuumEntryControlStateBusy : SAL.SpecimenExchangeState.enVacuumEntryControlStateUnloaded);
        }

        /// <summary>
        /// True only when the given ID equals the current holder ID, for example 25 right after
        /// construction. It reads SampleHolders, so it needs a loader type that built a holder
        /// list.
        /// </summary>
        private bool VerifyHolderID(int holderID)
        {
            return this.SampleHolders.HolderID.ActualValue == holderID;
        }

        /// <summary>
        /// Clamp and UnClamp change only the tracked enum, Clamp to NoWafer and UnClamp to Lifted,
        /// and leave the carrier flags alone.
        /// </summary>
        public void Clamp()
        {
            this.sbdLoadlockEnumState = SdbLoadLockState.enLoadLockStateNoWafer;
        }

        public void UnClamp()
        {
            this.sbdLoadlockEnumState = SdbLoadLockState.enLoadLockStateLifted;
        }

        public void DeflateLeveling()
        {
        }

        public IActualValue<bool> IsSampleExchanging { get; private set; }

        public IToolSamples ToolSamples { get; private set; }

        /// <summary>
        /// The flags implement both carrier interfaces; the setter copies only the boolean value.
        /// </summary>
        public ISpecimenCarrierOnArmPresent SpecimenCarrierOnArmPresent 
        {
            get
            {
                // The cast always succeeds, because CarrierPresentValue implements both carrier
                // interfaces; the field's own object is returned.
                return (ISpecimenCarrierOnArmPresent)SpecimenOnArmPresentflag;
            }
            set
            {
                // Only ActualValue is copied from the given object. The field keeps its own
                // instance and its subscribers, and a null value throws NullReferenceException.
                this.SpecimenOnArmPresentflag.ActualValue = value.ActualValue;
            }
        }

        public ISpecimenCarrierOnStagePresent SpecimenCarrierOnStagePresent 
        {
            get
            {
                return (ISpecimenCarrierOnStagePresent)SpecimenOnStagePresentflag;
            }
            set
            {
                // Same copy of the value as the arm flag: the field's instance and its subscribers
                // stay in place.
                this.SpecimenOnStagePresentflag.ActualValue = value.ActualValue;
            }
        }

        #endregion

        public IGridHolderProvider GridHolderProvider { get; private set; }

        public IGridPositionConvertor GridPositionConvertor { get; private set; }
       

        /// <summary>
        /// Holds one value and raises ActualValueChanged only when a set differs from the current
        /// value by Equals.
        /// </summary>
        private class ActualValueImpl<T> : IActualValue<T>, IIsAvailable
        {
            private T actualValue;

            public event EventHandler<EventArgs<T>> ActualValueChanged;

            public bool IsAvailable
            {
                get { return true; }
            }

            public T ActualValue
            {
                get
                {
                    return this.actualValue;
                }

                set
                {
                    // With T as bool the value starts false. Setting false first raises no event,
                    // while setting true does.
                    if (!this.actualValue.Equals(value))
                    {
                        this.actualValue = value;

                        // Copying the handler to a local makes the null check and the call use the
                        // same delegate, even if a subscriber is removed in between.
                        EventHandler<EventArgs<T>> handler = this.ActualValueChanged;
                        if (handler != null)
                        {
                            handler(this, new EventArgs<T>(this.actualValue));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A boolean value that serves as the carrier-on-arm or carrier-on-stage sensor.
        /// </summary>
        private class CarrierPresentValue : ActualValueImpl<bool>, ISpecimenCarrierOnArmPresent, ISpecimenCarrierOnStagePresent
        {
        }

    }
}
