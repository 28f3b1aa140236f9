/*
 * Adapts the object-model load lock exchange device to the SAL load lock exchange interface. The
 * constructor builds one wrapper per child object through SalLogger.Create, then swaps in
 * unavailable exterior and interior exchange objects; the properties only return these references.
 * LoadInternal and UnloadLoadInternal bypass the wrappers and start the actions on the
 * object-model device, after checking availability and startability. The state-changed event
 * accepts and drops subscribers, and the state always reads Exchanging.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument = Rendario.SharedObjects.SharedInstrument;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	internal class OMObjectILoadLockExchangeDevice : ExchangeDevice, ILoadLockExchangeDevice
	{
		private ILoadLockLoad load;
		private ILoadLockUnload unload;
		private Rendario.Applications.SAL.IHint hint;
		private ILoadLockAutomatedMode loadLockAutomatedMode;
		private ILoadLockRecovery recovery;
		private IExteriorExchange exteriorExchange;
		private IInteriorExchange interiorExchange;
		private ILoadLockChamberDocked chamberDocked;
		private ISense senseMaterial;

		event EventHandler<global::Rendario.EventArgs<SdbLoadLockState>> ILoadLockExchangeDevice.LoadLockStateChanged
		{ add { /*noop not in xT*/ } remove { /* noop not in xT*/ } }

        /// <summary>
        /// Always returns Exchanging; no device state is consulted.
        /// </summary>
        public SdbLoadLockState StateAsEnum
        {
            get 
            {
                return SdbLoadLockState.Exchanging;
            }
        }

		public OMObjectILoadLockExchangeDevice(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
			// Children are named relative to objectName, except chamberDocked, which uses a fixed
			// absolute object-model path, and senseMaterial, which reuses objectName itself.
			load = SalLogger.Create<LoadLockLoad, ILoadLockLoad>(sessionInfo, objectName + ".Load");
			unload = SalLogger.Create<LoadLockUnload, ILoadLockUnload>(sessionInfo, objectName + ".Unload");
			hint = SalLogger.Create<Rendario.Applications.SAL.Infrastructure.Hint, Rendario.Applications.SAL.IHint>(sessionInfo, objectName + ".LoadlockHint");
			loadLockAutomatedMode = SalLogger.Create<LoadLockAutomatedMode, ILoadLockAutomatedMode>(sessionInfo, objectName + ".AutomatedMode");
            recovery = SalLogger.Create<LoadLockRecovery, ILoadLockRecovery>(sessionInfo, objectName + ".Recovery");
			chamberDocked = SalLogger.Create<LoadLockChamberDocked, ILoadLockChamberDocked>(sessionInfo, "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.ChamberDocked");
			senseMaterial = SalLogger.Create<SenseWafer, ISense>(sessionInfo, objectName);
			// Exterior and interior exchange are filled last, with their unavailable
			// implementations.
			this.CreateExchangeObjects(sessionInfo);
		}

        /// <summary>
        /// Load into instrument. For ExchangeDevices only.
        /// </summary>
        public void LoadInternal()
        {
            // Checks run in order: device availability, then the object-model Load action's
            // startability; either failure throws before anything starts.
            if (!IsAvailable)
                throw new SALSpecimenExchangeNotAvailableException("No LoadLock Exchange Device avilable.");

            // Goes to the object-model Load action directly, not through the LoadLockLoad wrapper
            // held in load.
            if (!this.GetOMObject<xTInstrument.ILoadlockExchangeDevice>().Load.IsStartable)
                throw new SALSpecimenExchangeBadStateException("Load action is not starable");

		    this.GetOMObject<xTInstrument.ILoadlockExchangeDevice>().Load.Start();
        }

        /// <summary>
        /// Unload from instrument. For ExchangeDevices only.
        /// </summary>
        public void UnloadLoadInternal()
        {
            // Same order of checks as LoadInternal, applied to the object-model Unload action.
            if (!IsAvailable)
                throw new SALSpecimenExchangeNotAvailableException("No LoadLock Exchange Device avilable.");

            if (!this.GetOMObject<xTInstrument.ILoadlockExchangeDevice>().Unload.IsStartable)
                throw new SALSpecimenExchangeBadStateException("Load action is not starable");
     
		    this.GetOMObject<xTInstrument.ILoadlockExchangeDevice>().Unload.Start();
        }

        public ILoadLockAutomatedMode AutomatedMode
		{
			get { return loadLockAutomatedMode; }
		}
		public ILoadLockRecovery Recovery
		{
			get { return recovery; }
		}
		public Rendario.Applications.SAL.IHint Hint
		{
			get { return hint; }
		}
		public ILoadLockLoad Load
		{
			get { return load; }
		}
		public ILoadLockUnload Unload
		{
			get { return unload; }
		}
		public ILoadLockChamberDocked ChamberDocked
		{
			get { return chamberDocked; }
		}
		public IExteriorExchange ExteriorExchange
		{
			get { return exteriorExchange; }
		}
		public IInteriorExchange InteriorExchange
		{
			get { return interiorExchange; }
		}
		public ISense Sense
		{
			get { return senseMaterial; }
		}

		#region Private methods

		private void CreateExchangeObjects(ISessionInformation sessionInfo)
		{
			// Built from an empty argument array, so these objects receive no session or object
			// name.
			exteriorExchange = SalLogger.Create<ExteriorExchangeUnavailable, IExteriorExchange>(new object[] { });
			interiorExchange = SalLogger.Create<InteriorExchangeUnavailable, IInteriorExchange>(new object[] { });
		}
		#endregion
	}
}
