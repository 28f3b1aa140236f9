/*
 * Collects the instrument's specimen-exchange parts behind one object: a load-lock exchange
 * device, a load lock, an optional vacuum chamber, holder lists, the specimen radius and sample
 * and grid helpers, each bound to a fixed object-model name. The constructor builds the helpers
 * once, while Initialize separately puts the exchange device into Devices when it is available.
 * Load and Unload check LoadUnloadAllowed, then act on the first present path in a fixed order:
 * exchange device, load lock, chamber. Most remaining members forward straight to the load lock.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Instrument;
using Rendario.Applications.SAL.Vacuum;
using Rendario.XT.ViewServer.gen;

using Rendario.XT.Instrument.gen;
using Rendario.XT.Common.gen;
using Rendario.XT.Gui.gen;
using Rendario.XT.Gui.gen.LangServer;
using Rendario.XT.Gui.gen.PrivateDataParser;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	/// <summary>
	/// Object model representation of the specimen exchange
	/// </summary>
	public class SpecimenExchangeFunctionGroup : FunctionGroup, ISpecimenExchange, IExchangeDevices, ISdbLoadLock
	{
		/// <summary>
		/// Filled only by Initialize; Devices and GetExchangeDevice both read it, so it stays empty
		/// until Initialize has run and found the device available.
		/// </summary>
		private List<IExchangeDevice> exchangeDevices = new List<IExchangeDevice>();
		private IChamber chamber;
		/// <summary>
		/// Set by InitializeSpecimenExchangeFunctionGroup, which the constructor calls first; Load
		/// and Unload prefer the exchange device over the load lock.
		/// </summary>
		OMObjectILoadLockExchangeDevice loadLockExchangeDevice;
		OMObjectLoadLock loadLock;

		private readonly IHolder holder;
		private readonly IHolderList holderList;
		private readonly IHolderList sampleHolderList;
		private readonly ISpecimenRadius specimenRadius;
		private SpecimenExchange specimenExchange;

		public SpecimenExchangeFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo, IVacuum vacuum)
			: base(configuration, sessionInfo)
		{
			InitializeSpecimenExchangeFunctionGroup(configuration, sessionInfo);

			// vacuum may be null; chamber then stays null and Load and Unload have no pump or vent
			// fallback.
			if (vacuum != null)
			{
				chamber = vacuum.Chamber;
			}

			holder = holder = SalLogger.Create<Holder, IHolder>(sessionInfo, HolderObjectModelName);
			holderList = SalLogger.Create<HolderList, IHolderList>(sessionInfo, HolderObjectModelName);

			// Its ActualValue is exposed through SpecimenExchangeState, and ExecutePostLoadActions
			// forwards to it.
			specimenExchange = new SpecimenExchange(sessionInfo, "Instrument.SpecimenExchange");
			// Sample holders use WaferHolderList, bound to the holder under the load-lock exchange
			// device rather than the instrument-level holder used by holder and holderList.
			sampleHolderList = SalLogger.Create<WaferHolderList, IHolderList>(sessionInfo, SampleHolderObjectModelName);
			specimenRadius = new SpecimenRadius(sessionInfo, SpecimenRadiusObjectModelName);
			IsSampleExchanging = SalLogger.Create<ParameterBoolean, IActualValue<bool>>(sessionInfo, IsSampleExchangingObjectModelName);


			ToolSamples = SalLogger.Create<ToolSamples, IToolSamples>(sessionInfo, SdbSampleObjectModelName);
			GridHolderProvider = SalLogger.Create<GridHolderProvider, IGridHolderProvider>(sessionInfo, GridHolderProviderObjectModelName);
			GridPositionConvertor = SalLogger.Create<GridPositionConvertor, IGridPositionConvertor>(sessionInfo, GridPositionConvertorObjectModelName);
		}

		public void InitializeSpecimenExchangeFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
		{
			loadLockExchangeDevice = new OMObjectILoadLockExchangeDevice(sessionInfo, LoadlockExchangeDeviceObjectModelName);
			loadLock = new OMObjectLoadLock(sessionInfo, LoadLockObjectModelName);
		}

		protected override void Initialize()
		{
			// A second wrapper, separate from the loadLockExchangeDevice field, is created here,
			// and only an available one is listed, so Devices stays empty when the device is
			// unavailable.
			ILoadLockExchangeDevice loadlockExchangeDevice = SalLogger.Create<OMObjectILoadLockExchangeDevice, ILoadLockExchangeDevice>(SessionInfo, LoadlockExchangeDeviceObjectModelName);
			if (loadlockExchangeDevice.IsAvailable)
			{
				exchangeDevices.Add(loadlockExchangeDevice);
			}
		}

		#region ISpecimenExchange members

		const string LoadlockExchangeDeviceObjectModelName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice";
		const string GridHolderProviderObjectModelName = "Instrument.SpecimenExchange.GridHolders";
		const string GridPositionConvertorObjectModelName = "Instrument.SpecimenExchange.GridPositionConvertor";

		/// <summary>
		/// True when no available exchange device exists. When one is available, only the
		/// H400_Override app setting decides: "true" in any case gives true, while a missing, empty
		/// or non-boolean value such as "yes" gives false, because the parse exception is
		/// swallowed.
		/// </summary>
		public bool LoadUnloadAllowed
		{
			get
			{
				if ((loadLockExchangeDevice != null) && loadLockExchangeDevice.IsAvailable)
				{
                    const string appSetting = "H400_Override";
                    string value = ConfigurationManager.AppSettings[appSetting];
					if (!string.IsNullOrEmpty(value))
					{
						try
						{
							return Convert.ToBoolean(value);
						}
						catch
						{
                            // Ignore                            
						}
					}
					return false;
				}
				else
				{
					return true;
				}
			}
		}


		/// <summary>
		/// LoadUnloadAllowed is false with an available exchange device unless the override says
		/// true, so the first branch runs only with that override; otherwise the load lock, then
		/// the chamber pump, is tried, and with none present the call does nothing.
		/// </summary>
		public void Load()
		{
			if (LoadUnloadAllowed == true)
			{
				if ((loadLockExchangeDevice != null) && loadLockExchangeDevice.IsAvailable)
				{
					loadLockExchangeDevice.LoadInternal();
				}
				else if ((loadLock != null) && loadLock.IsAvailable)
				{
					loadLock.Load();
				}
				else if (chamber != null)
				{
					chamber.Pump.Start();
				}
			}
		}

		/// <summary>
		/// Mirrors Load: exchange device, then load lock, then venting the chamber, gated the same
		/// way.
		/// </summary>
		public void Unload()
		{
			if (LoadUnloadAllowed == true)
			{
				if ((loadLockExchangeDevice != null) && loadLockExchangeDevice.IsAvailable)
				{
					loadLockExchangeDevice.UnloadLoadInternal();
				}
				else if ((loadLock != null) && loadLock.IsAvailable)
				{
					loadLock.Unload();
				}
				else if (chamber != null)
				{
					chamber.Vent.Start();
				}
			}
		}

		/// <summary>
		/// Has no exchange-device or chamber path; it does nothing unless the load lock is
		/// available and LoadUnloadAllowed is true.
		/// </summary>
		public void LoadFromPumped()
		{
			if ((LoadUnloadAllowed == true) && (loadLock != null) && loadLock.IsAvailable)
			{
				loadLock.LoadFromPumped();
			}
		}

		public void UnloadAndKeepPumped()
		{
			if ((LoadUnloadAllowed == true) && (loadLock != null) && loadLock.IsAvailable)
			{
				loadLock.UnloadAndKeepPumped();
			}
		}

		public IHolder Holder
		{
			get { return holder; }
		}

		public IExchangeDevices ExchangeDevices
		{
			// Returns this object, since it implements IExchangeDevices itself through Devices and
			// GetExchangeDevice.
			get { return this; }
		}

		#endregion

		#region ISdbLoadLock Members

		/// <summary>
		/// Unlike the ISpecimenExchange Load, these explicit members skip LoadUnloadAllowed and
		/// availability and call the load lock directly.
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
		/// Only this member checks loadLock for null before use.
		/// </summary>
		bool ISdbLoadLock.IsInstalled
		{
			get { return ((loadLock != null) && loadLock.IsAvailable); }
		}

		string ISdbLoadLock.State
		{
			get { return loadLock.State; }
		}

		public SdbLoadLockState StateAsEnum
		{
			get { return loadLock.StateAsEnum; }
		}

		event EventHandler<EventArgs<SdbLoadLockState>> ISdbLoadLock.Changed
		{
			// Handlers are attached to loadLock's changed event, so raising it is left to
			// loadLock.
			add { loadLock.changed += value; }
			remove { loadLock.changed -= value; }
		}

		#endregion

		#region IExchangeDevices Members

		public IList<IExchangeDevice> Devices
		{
			get { return exchangeDevices; }
		}

		/// <summary>
		/// Returns the first device in list order whose runtime type is T, or default(T) when none
		/// matches, for example before Initialize has run.
		/// </summary>
		public T GetExchangeDevice<T>()
			where T : IExchangeDevice
		{
			T matchedExchangeDevice = default(T);
			foreach (var exchangeDevice in exchangeDevices)
			{
				if (exchangeDevice is T)
				{
					matchedExchangeDevice = (T)exchangeDevice;
					break;
				}
			}
			return matchedExchangeDevice;
		}

		#endregion

		#region ISpecimenExchangeState

		public void ExecutePostLoadActions()
		{
			specimenExchange.ExecutePostLoadActions();
		}


		/// <summary>
		/// Clamp, UnClamp and the lid and leveling calls forward to the load lock with no
		/// LoadUnloadAllowed or availability check.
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

		public ISpecimenExchangeState SpecimenExchangeState
		{
			get { return specimenExchange; }
		}

		const string LoadLockObjectModelName = "Instrument.Options.LoadLock";

		const string HolderObjectModelName = "Instrument.SpecimenExchange.Holder";

		const string SampleHolderObjectModelName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder";
		const string SpecimenRadiusObjectModelName = "Instrument.Alignments.Exchange.SpecimenRadius";
		const string IsSampleExchangingObjectModelName = "Instrument.SpecimenExchange.IsSampleExchanging";
		const string SdbSampleObjectModelName = "Instrument.SpecimenExchange.Samples";

		/// <summary>
		/// Only the constructor sets these, each from a fixed object-model name.
		/// </summary>
		public IGridHolderProvider GridHolderProvider { get; private set; }

		public IGridPositionConvertor GridPositionConvertor { get; private set; }

		public IHolderList Holders
		{
			get
			{
				return holderList;
			}
		}

		public IHolderList SampleHolders
		{
			get
			{
				return sampleHolderList;
			}
		}

		public ISpecimenRadius SpecimenRadius
		{
			get
			{
				return specimenRadius;
			}
		}

		public IActualValue<bool> IsSampleExchanging { get; private set; }

		#endregion

		public IToolSamples ToolSamples { get; private set; }

        /// <summary>
        /// Both carrier-presence properties return objects held by loadLock rather than created
        /// here.
        /// </summary>
        public ISpecimenCarrierOnArmPresent SpecimenCarrierOnArmPresent
		{
			get
			{ 
				return loadLock.specimenCarrierOnArmPresent;
			 } 
		}

		public ISpecimenCarrierOnStagePresent SpecimenCarrierOnStagePresent
		{
		    get
		    {
		        return loadLock.specimenCarrierOnStagePresent;
		    }
		}

		public ISdbLoadLockLidState LidState
		{
			get { return loadLock.LidState; }
		}

		public ISdbLoadLockLevelingDeflated IsLevelingDeflated
		{
			get { return loadLock.IsLevelingDeflated; }
		}
	}
}
