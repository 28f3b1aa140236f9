/*
 * Builds the object tree for the load-lock compartment: the compartment itself, an exterior door,
 * an interior chamber valve and two lid-lift actions. Each access object is a
 * VacuumCompartmentAccess, and each of those creates four valve actions in its constructor. The
 * close and open actions each create a hint child in turn, so constructing one
 * LoadLockCompartement creates the whole chain through SalLogger.Create. Every child's object name
 * is its parent's name plus a dotted suffix, for example
 * "Instrument.Vacuum.Compartments.Loadlock.ExteriorAccess.Open.OpenHint".
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Also inherits Pump, Vent, Pressure and State from VacuumCompartment, which the base
    /// constructor creates before the fields below are set.
    /// </summary>
    internal class LoadLockCompartement : VacuumCompartment, ILoadLockCompartement
    {
        private readonly IExteriorAccess exteriorAccess;
        private readonly IInteriorAccess interiorAccess;
        private readonly ILidLiftEnergize lidLiftEnergize;
        private readonly ILidLiftRelease lidLiftRelease;

        public LoadLockCompartement(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
            // The exterior access is a LoadlockDoor and the interior access is a
            // ChamberLoadlockValve. Both share the same valve-action set from
            // VacuumCompartmentAccess and differ only in the interface they expose.
            exteriorAccess = SalLogger.Create<LoadlockDoor, IExteriorAccess>(sessionInfo, objectName + ".ExteriorAccess");
            interiorAccess = SalLogger.Create<ChamberLoadlockValve, IInteriorAccess>(sessionInfo, objectName + ".InteriorAccess");
            lidLiftEnergize = SalLogger.Create<LidLiftEnergize, ILidLiftEnergize>(sessionInfo, objectName + ".LidLiftEnergize");
            lidLiftRelease = SalLogger.Create<LidLiftRelease, ILidLiftRelease>(sessionInfo, objectName + ".LidLiftRelease");
        }

        public IExteriorAccess ExteriorAccess
        {
            get { return exteriorAccess; }
        }

        public IInteriorAccess InteriorAccess
        {
            get { return interiorAccess; }
        }

        public ILidLiftEnergize LidLiftEnergize
        {
            get { return lidLiftEnergize; }
        }

        public ILidLiftRelease LidLiftRelease
        {
            get { return lidLiftRelease; }
        }
    }

    /// <summary>
    /// Common base for the two load-lock accesses. It owns close, open, lock-open and unlock-opened
    /// actions, all named below the access's own object name.
    /// </summary>
    internal abstract class VacuumCompartmentAccess : ObjectModelObject, IVacuumCompartmentAcess
    {
        private readonly IValveClose valveCloseAction;
        private readonly IValveOpen valveOpenAction;
        private readonly IValveLockOpen valveLockOpenAction;
        private readonly IValveUnlockOpened valveUnlockedOpenedAction;

        public VacuumCompartmentAccess(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
            valveCloseAction = SalLogger.Create<ValveClose, IValveClose>(sessionInfo, objectName + ".Close");
            valveOpenAction = SalLogger.Create<ValveOpen, IValveOpen>(sessionInfo, objectName + ".Open");
            // These object-model suffixes are "LockOpened" and "UnLockOpened", which are not the
            // same as the property names LockOpen and UnlockOpened. The object-model names follow
            // these strings.
            valveLockOpenAction = SalLogger.Create<ValveLockOpen, IValveLockOpen>(sessionInfo, objectName + ".LockOpened");
            valveUnlockedOpenedAction = SalLogger.Create<ValveUnlockOpened, IValveUnlockOpened>(sessionInfo, objectName + ".UnLockOpened");
        }

        /// <summary>
        /// The new modifier hides an inherited member named Close. Code that holds this object
        /// through a base-class reference reaches the base member, not this valve action.
        /// </summary>
        public new IValveClose Close
        {
            get { return valveCloseAction; }
        }

        public IValveOpen Open
        {
            get { return valveOpenAction; }
        }

        public IValveLockOpen LockOpen
        {
            get { return valveLockOpenAction; }
        }

        public IValveUnlockOpened UnlockOpened
        {
            get { return valveUnlockedOpenedAction; }
        }
    }

    /// <summary>
    /// Plain object-model actions with no children of their own. Their behaviour comes entirely
    /// from ObjectModelAction.
    /// </summary>
    internal class LidLiftEnergize : ObjectModelAction, ILidLiftEnergize
    {
        public LidLiftEnergize(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
    }

    internal class LidLiftRelease : ObjectModelAction, ILidLiftRelease
    {
        public LidLiftRelease(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
    }

    internal class LoadlockDoor : VacuumCompartmentAccess, IExteriorAccess
    {
        public LoadlockDoor(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
    }

    internal class ChamberLoadlockValve : VacuumCompartmentAccess, IInteriorAccess
    {
        public ChamberLoadlockValve(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
    }

    /// <summary>
    /// Unlike the lock and unlock actions, the close and open actions each carry a hint object.
    /// </summary>
    internal class ValveClose : ObjectModelAction, IValveClose
    {
        private IHint hint;

        public ValveClose(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
            // For the door's close action this names the hint
            // "...Loadlock.ExteriorAccess.Close.CloseHint".
            hint = SalLogger.Create<Hint, IHint>(sessionInfo, objectName + ".CloseHint");
        }

        public IHint Hint { get { return hint; } }
    }

    internal class ValveOpen : ObjectModelAction, IValveOpen
    {
        private IHint hint;

        public ValveOpen(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
            // The suffix here is "OpenHint", so the open and close hints of one access have
            // distinct names.
            hint = SalLogger.Create<Hint, IHint>(sessionInfo, objectName + ".OpenHint");
        }

        public IHint Hint { get { return hint; } }
    }
}
