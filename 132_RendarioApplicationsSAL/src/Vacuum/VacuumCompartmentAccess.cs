using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// abstract class SAL object encapsulating XTCore VacuumCompartmentAccesses
    /// </summary>
    internal abstract class VacuumCompartmentAccess : ObjectModelObject, IVacuumCompartmentAcess
    {
        /// <summary>
        /// valve close
        /// </summary>
        private readonly IValveClose valveCloseAction;
        /// <summary>
        /// valve open
        /// </summary>
        private readonly IValveOpen valveOpenAction;
        /// <summary>
        /// valve lock open
        /// </summary>
        private readonly IValveLockOpen valveLockOpenAction;
        /// <summary>
        /// valve unlocked opened
        /// </summary>
        private readonly IValveUnlockOpened valveUnlockedOpenedAction;

        /// <summary>
        /// Initializes a new instance of the <see cref="VacuumCompartmentAccess"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="objectName">Name of the object.</param>
        public VacuumCompartmentAccess(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // The four action names are fixed suffixes under the valve's path; they must match the
            // object model child names exactly, including the casing in "UnLockOpened".
            valveCloseAction = SalLogger.Create<ValveClose, IValveClose>(sessionInfo, objectName + Infrastructure.Constants.ObjectDelimiter + "Close");
            valveOpenAction = SalLogger.Create<ValveOpen, IValveOpen>(sessionInfo, objectName + Infrastructure.Constants.ObjectDelimiter + "Open");
            // Lock-open and unlock-opened are distinct actions from plain open and close, each
            // bound to its own node, so locking a valve open is not the same call as opening it.
            valveLockOpenAction = SalLogger.Create<ValveLockOpen, IValveLockOpen>(sessionInfo, objectName + Infrastructure.Constants.ObjectDelimiter + "LockOpened");
            // The field name says "Unlocked" while the node suffix is "UnLockOpened"; the suffix
            // string is what decides the binding.
            valveUnlockedOpenedAction = SalLogger.Create<ValveUnlockOpened, IValveUnlockOpened>(sessionInfo, objectName + Infrastructure.Constants.ObjectDelimiter + "UnLockOpened");
        }

        /// <summary>
        /// Gets the close action.
        /// </summary>
        /// <value>The close action.</value>
        public IValveClose Close
        {
            get { return valveCloseAction; }
        }

        /// <summary>
        /// Gets the open action.
        /// </summary>
        /// <value>The open action.</value>
        public IValveOpen Open
        {
            get { return valveOpenAction; }
        }

        /// <summary>
        /// Gets the locked open action.
        /// </summary>
        /// <value>The locked open action.</value>
        public IValveLockOpen LockOpen
        {
            get { return valveLockOpenAction; }
        }

        /// <summary>
        /// Gets the valve unlockopened action.
        /// </summary>
        /// <value>The valve unlockopened action.</value>
        public IValveUnlockOpened UnlockOpened
        {
            get { return valveUnlockedOpenedAction; }
        }
    }
}
