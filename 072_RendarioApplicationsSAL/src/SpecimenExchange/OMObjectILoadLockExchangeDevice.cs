/*
 * Wraps the load-lock exchange device. The constructor builds the child wrappers (load, unload,
 * hint, automated mode, recovery, chamber-docked and sense) and then the exterior and interior
 * exchange wafers, and the properties hand them out unchanged. Some children sit under the
 * device's object name and others at fixed absolute paths. LoadInternal and UnloadLoadInternal
 * skip the wrappers and start the object-model Load or Unload actions directly with a commit call,
 * after checking availability and then startability. The LoadLockStateChanged accessors discard
 * handlers, and StateAsEnum returns a constant.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using ObjectFactory = Rendario.Applications.SAL.Infrastructure.ObjectFactory;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	internal class OMObjectILoadLockExchangeDevice :
		ExchangeDevice,
		ILoadLockExchangeDevice
	{
		#region Member Variables

		private ILoadLockLoad load;
		private ILoadLockUnload unload;
		private IHint hint;
		private ILoadLockAutomatedMode loadLockAutomatedMode;
		private ILoadLockRecovery recovery;

		private IExteriorExchange exteriorExchange;
		private IInteriorExchange interiorExchange;
		private ILoadLockChamberDocked chamberDocked;

		private ISense senseMaterial;
		#endregion

		#region Construction and Destruction

		public OMObjectILoadLockExchangeDevice(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
			load = Rendario.Applications.SAL.SalLogger.Create<LoadLockLoad, ILoadLockLoad>(sessionInfo, objectName + ".Load");
			unload = Rendario.Applications.SAL.SalLogger.Create<LoadLockUnload, ILoadLockUnload>(sessionInfo, objectName + ".Unload");
			hint = Rendario.Applications.SAL.SalLogger.Create<Hint, IHint>(sessionInfo, objectName + ".LoadlockHint");
			loadLockAutomatedMode = Rendario.Applications.SAL.SalLogger.Create<LoadLockAutomatedMode, ILoadLockAutomatedMode>(sessionInfo, objectName + ".AutomatedMode");
			recovery = Rendario.Applications.SAL.SalLogger.Create<LoadLockRecovery, ILoadLockRecovery>(sessionInfo, objectName + ".Recovery");
			// Uses a fixed absolute path instead of objectName, so this child does not move if the
			// device is created under another name.
			chamberDocked = Rendario.Applications.SAL.SalLogger.Create<LoadLockChamberDocked, ILoadLockChamberDocked>(sessionInfo, "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.ChamberDocked");
			// Passes the device's own object name with no suffix, so the SenseWafer children
			// (UpperSlotOccupied and so on) are addressed directly under the device node.
			senseMaterial = Rendario.Applications.SAL.SalLogger.Create<SenseWafer, ISense>(sessionInfo, objectName);

			// Runs last and builds the exterior and interior exchange wafers, which are also at
			// fixed absolute paths.
			CreateExchangeObjects(sessionInfo);
		}

		#endregion

		/// <summary>
		/// Event indicating that an object model level load-lock state change occured.
		/// </summary>        
		event System.EventHandler<EventArgs<SdbLoadLockState>> ILoadLockExchangeDevice.LoadLockStateChanged
		{
			// Handlers passed to add are dropped and not stored, so subscribers are never called
			// through this interface.
			add
			{
				// nothing to do
			}
			remove
			{
				// nothing to do
			}
		}


		/// <summary>
		/// Checks come in order: an unavailable device throws
		/// SALSpecimenExchangeNotAvailableException, and a non-startable Load throws
		/// SALSpecimenExchangeBadStateException. The object-model object is fetched again for the
		/// check and for the start.
		/// </summary>
		public void LoadInternal()
		{
			if (IsAvailable)
			{
				if (GetOMObject<ILoadlockExchangeDevice>().Load.IsStartable)
				{


					GetOMObject<ILoadlockExchangeDevice>().Load.Start(enCallType.ct_Commit);

				}
				else
				{
					throw new SALSpecimenExchangeBadStateException("Load action is not starable");
				}
			}
			else
			{
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock Exchange Device avilable.");
			}
		}

		/// <summary>
		/// Follows the same checks as LoadInternal, but against the object-model Unload action.
		/// </summary>
		public void UnloadLoadInternal()
		{
			if (IsAvailable)
			{
				if (GetOMObject<ILoadlockExchangeDevice>().Unload.IsStartable)
				{

					GetOMObject<ILoadlockExchangeDevice>().Unload.Start(enCallType.ct_Commit);

				}
				else
				{
					throw new SALSpecimenExchangeBadStateException("Load action is not starable");
				}
			}
			else
			{
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock Exchange Device avilable.");
			}
		}

		/// <summary>
		/// Returns the same constant whatever the device is doing; nothing in this class reads a
		/// live load-lock state.
		/// </summary>
		public Rendario.Applications.SAL.SdbLoadLockState StateAsEnum => SdbLoadLockState.SdbLoadLockStateErrorNoPressureSensor;
    #region Implementation of ILoadLockExchangeDevice

	  public ILoadLockAutomatedMode AutomatedMode => loadLockAutomatedMode;

	  public ILoadLockRecovery Recovery => recovery;

	  #endregion

		#region Implementation of IExchangeDevice

		public IHint Hint => hint;


		public ILoadLockLoad Load => load;

		public ILoadLockUnload Unload => unload;

		public ILoadLockChamberDocked ChamberDocked => chamberDocked;

		public IExteriorExchange ExteriorExchange => exteriorExchange;

		public IInteriorExchange InteriorExchange => interiorExchange;

		public ISense Sense => senseMaterial;

		#endregion

		private void CreateExchangeObjects(ISessionInformation sessionInfo)
		{
			// The interior and exterior exchange wafers are exposed as IExteriorExchange and
			// IInteriorExchange. Their constructors also build their inherited hint and transfer
			// actions.
			exteriorExchange =
				Rendario.Applications.SAL.SalLogger.Create<ExteriorExchangeWafer, IExteriorExchange>(sessionInfo,
					"Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.ExternalExchange");
			interiorExchange =
				Rendario.Applications.SAL.SalLogger.Create<InteriorExchangeWafer, IInteriorExchange>(sessionInfo,
					"Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.InternalExchange");
		}

	}
}
