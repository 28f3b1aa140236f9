using Rendario.Applications.SAL.Infrastructure;
using AppSal = Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// This object controls the dual valve locking of the microscope including the condenser to specimen valve lock (CSVL).
    /// </summary>
    internal class ValveUnlockOpened : ObjectModelAction, IValveUnlockOpened
    {
        #region Private Fields

        /// <summary>
        /// Valve Lock class.
        /// </summary>
        private readonly IValveLockClient valveLockClient;
        #endregion

        #region Public Constructors

        /// <summary>
        /// Constructs an instance of the <see cref="ValveUnlockOpened"/> object.
        /// </summary>
        /// <param name="sessionInfo">The session information to use to communicate with the backend microscope.</param>
        /// <param name="objectName">The name of the microscope object that represents this object.</param>
        public ValveUnlockOpened(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
            // The lock client is the child object named objectName + ".LockClient". For example,
            // "Valve" becomes "Valve.LockClient".
            this.valveLockClient = new ValveLockClient(sessionInfo, objectName + ".LockClient");
        }

        #endregion

        #region IValveUnlockOpened Members
        /// <summary>
        /// Gets the Valve Lock Client.
        /// </summary>
        /// <value>The lock client.</value>
        public IValveLockClient ValveLockClient
        {
            // Returns the single client created in the constructor.
            get { return valveLockClient; }
        }

        #endregion
    }
}
