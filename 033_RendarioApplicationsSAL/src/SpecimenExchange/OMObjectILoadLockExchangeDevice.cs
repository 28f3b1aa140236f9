/*
 * Presents the load-lock exchange device by building one child wrapper per object-model element in
 * the constructor and returning each from a read-only property. Load, Unload, Hint, AutomatedMode
 * and Recovery use the device's own name plus a suffix. ChamberDocked and both exchange wrappers
 * use fixed instrument paths, and Sense reuses the bare device name. LoadInternal and
 * UnloadLoadInternal bypass the wrappers and start the generated object's actions directly.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class OMObjectILoadLockExchangeDevice : ExchangeDevice, ILoadLockExchangeDevice
    {
        /// <summary>
        /// Subscriptions are accepted and discarded, so handlers attached through this interface
        /// are never called.
        /// </summary>
        event EventHandler<EventArgs<SdbLoadLockState>> ILoadLockExchangeDevice.LoadLockStateChanged { add { } remove { } }


        ILoadLockLoad load;
        ILoadLockUnload unload;
        /// <summary>
        /// Assigned in the constructor under ".LoadlockHint", separate from the ".StartableHint"
        /// hints held by the Load and Unload wrappers.
        /// </summary>
        IHint hint = null;
        ILoadLockAutomatedMode loadLockAutomatedMode;
        ILoadLockRecovery recovery;

        IExteriorExchange exteriorExchange;
        IInteriorExchange interiorExchange;

        ILoadLockChamberDocked chamberDocked;

        ISense senseMaterial;

        /// <summary>
        /// Returns PumpedLl in every case, without reading the device's state.
        /// </summary>
        public SdbLoadLockState StateAsEnum => SdbLoadLockState.PumpedLl;
        public OMObjectILoadLockExchangeDevice(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
            // Child names append a suffix to objectName, so "X" gives "X.Load" and "X.Unload".
            load = SalLogger.Create<LoadLockLoad, ILoadLockLoad>(sessionInfo, objectName + ".Load");
            unload = SalLogger.Create<LoadLockUnload, ILoadLockUnload>(sessionInfo, objectName + ".Unload");
            hint = SalLogger.Create<Hint, IHint>(sessionInfo, objectName + ".LoadlockHint");
            loadLockAutomatedMode = SalLogger.Create<LoadLockAutomatedMode, ILoadLockAutomatedMode>(sessionInfo, objectName + ".AutomatedMode");
            recovery = SalLogger.Create<LoadLockRecovery, ILoadLockRecovery>(sessionInfo, objectName + ".Recovery");
            // An absolute path binds this object to the same element whatever objectName is.
            chamberDocked = SalLogger.Create<LoadLockChamberDocked, ILoadLockChamberDocked>(sessionInfo, "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.ChamberDocked");
            // Passed objectName with no suffix, so the wafer sensing points resolve to objectName
            // plus ".UpperSlotOccupied" and similar.
            senseMaterial = SalLogger.Create<SenseWafer, ISense>(sessionInfo, objectName);

            // Creates the exterior and interior exchange wrappers last, and neither uses
            // objectName.
            CreateExchangeObjects(sessionInfo);
        }
        /// <summary>
        /// Throws SALSpecimenExchangeNotAvailableException when the device is unavailable and
        /// SALSpecimenExchangeBadStateException when its Load action is not startable.
        /// </summary>
        public void LoadInternal()
        {
            if (IsAvailable)
            {
                // Reaches the generated object directly, not through the wrapper held in the load
                // field.
                if (GetOMObject<Rendario.XT.Instrument.gen.ILoadlockExchangeDevice>().Load.IsStartable)
                {
                    GetOMObject<Rendario.XT.Instrument.gen.ILoadlockExchangeDevice>().Load.Start();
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
        /// Follows the same pattern as LoadInternal, applied to the generated device's Unload
        /// action.
        /// </summary>
        public void UnloadLoadInternal()
        {
            if (IsAvailable)
            {
                if (GetOMObject<Rendario.XT.Instrument.gen.ILoadlockExchangeDevice>().Unload.IsStartable)
                {
                    GetOMObject<Rendario.XT.Instrument.gen.ILoadlockExchangeDevice>().Unload.Start();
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
        public ILoadLockAutomatedMode AutomatedMode
        {
            get
            {
                return loadLockAutomatedMode;
            }
        }

        public ILoadLockRecovery Recovery
        {
            get
            {
                return recovery;
            }
        }

        public IHint Hint
        {
            get
            {
                return hint;
            }
        }

        public ILoadLockLoad Load
        {
            get
            {
                return load;
            }
        }

        public ILoadLockUnload Unload
        {
            get
            {
                return unload;
            }
        }

        public ILoadLockChamberDocked ChamberDocked
        {
            get
            {
                return chamberDocked;
            }
        }

        public IExteriorExchange ExteriorExchange
        {
            get
            {
                return exteriorExchange;
            }
        }

        public IInteriorExchange InteriorExchange
        {
            get
            {
                return interiorExchange;
            }
        }

        public ISense Sense
        {
            get
            {
                return senseMaterial;
            }
        }

        /// <summary>
        /// Both wrappers bind to absolute paths under LoadlockExchangeDevice, so sessionInfo is the
        /// only input they take.
        /// </summary>
        private void CreateExchangeObjects(ISessionInformation sessionInfo)
        {
            exteriorExchange = SalLogger.Create<ExteriorExchangeWafer, IExteriorExchange>(sessionInfo, "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.ExternalExchange");
            interiorExchange = SalLogger.Create<InteriorExchangeWafer, IInteriorExchange>(sessionInfo, "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.InternalExchange");
        }
    }
}
