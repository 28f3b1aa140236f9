/*
 * Forms the shared base for a compartment access, such as a door or a valve. Each instance creates
 * close and open actions, lock-opened and unlock-opened actions, and two lock-client-ID string
 * parameters. Child names are the access name plus a fixed suffix, and each child is exposed
 * through a read-only property. The class is abstract, so only concrete accesses such as
 * LoadlockDoor and ChamberLoadlockValve are created.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Implementation of WCP vacuum compartment access.
    /// </summary>
    internal abstract class VacuumCompartmentAccess : ObjectModelObject, IWCPVacuumCompartmentAcess
    {
        private readonly IValveClose valveCloseAction;
        private readonly IValveOpen valveOpenAction;
        private readonly IWCPValveLockOpen valveLockOpenAction;
        private readonly IWCPValveUnlockOpened valveUnlockedOpenedAction;

        private readonly IValveLockClientID valveNewLockClientID;
        private readonly IValveLockClientID valveCurrentLockClientID;

        public VacuumCompartmentAccess(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // For an access named X, the children are X.Close and X.Open, and each of these in
            // turn creates its own hint object.
            valveCloseAction = SalLogger.Create<ValveClose, IValveClose>(sessionInfo, objectName + ".Close");
            valveOpenAction = SalLogger.Create<ValveOpen, IValveOpen>(sessionInfo, objectName + ".Open");

            valveLockOpenAction = SalLogger.Create<WCPValveLockOpen, IWCPValveLockOpen>(sessionInfo, objectName + ".LockOpened");
            // The suffixes are appended exactly as written, so this child is named X.UnLockOpened,
            // with that capitalisation.
            valveUnlockedOpenedAction = SalLogger.Create<WCPValveUnlockOpened, IWCPValveUnlockOpened>(sessionInfo, objectName + ".UnLockOpened");

            // Both client-ID parameters use the same ValveLockClientID class and differ only in
            // their bound names, X.NewLockClient and X.CurrentLockClient.
            valveNewLockClientID = SalLogger.Create < ValveLockClientID, IValveLockClientID>(sessionInfo, objectName + ".NewLockClient");
            valveCurrentLockClientID = SalLogger.Create<ValveLockClientID, IValveLockClientID>(sessionInfo, objectName + ".CurrentLockClient");
        }

        public IValveClose Close
        {
            get { return valveCloseAction; }
        }

        public IValveOpen Open
        {
            get { return valveOpenAction; }
        }

        public IWCPValveLockOpen LockOpen
        {
            get { return valveLockOpenAction; }
        }

        public IWCPValveUnlockOpened UnlockOpened
        {
            get { return valveUnlockedOpenedAction; }
        }

        public IValveLockClientID ValveNewLockClientID
        {
            get { return valveNewLockClientID; }
        }

        public IValveLockClientID ValveCurrentLockClientID
        {
            get { return valveCurrentLockClientID ; }
        }
    }
}
