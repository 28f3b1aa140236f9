
using Rendario.Applications.SAL.OM;
namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Base class for function groups. Allows access to system configuration and session information.
    /// </summary>
    public abstract class FunctionGroup
    {
        private readonly ISALConfiguration configuration;
        private readonly ISessionInformation sessionInfo;

        /// <summary>
        /// Left unset until MicroscopeParent is assigned, so subclasses must not use it during
        /// construction.
        /// </summary>
        protected IMicroscope microscopeParent;

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionGroup"/> class.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="sessionInfo">The session information.</param>
        protected FunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            this.configuration = configuration;
            this.sessionInfo = sessionInfo;
        }

        /// <summary>
        /// Gets the configuration.
        /// </summary>
        /// <value>The configuration.</value>
        public ISALConfiguration Configuration
        {
            get { return configuration; }
        }

        /// <summary>
        /// Gets the session information.
        /// </summary>
        /// <value>The session information.</value>
        public ISessionInformation SessionInfo
        {
            get { return sessionInfo; }
        }

        /// <summary>
        /// Sets the microscope parent object. This allows us to access other FunctionGroups, as all FunctionGroups
        /// only have a protected access to the microscope parent. In C++ this can be done with the friend keyword.
        /// </summary>
        /// <value>The microscope parent.</value>
        public IMicroscope MicroscopeParent
        {
            set { microscopeParent = value; }
        }

        protected virtual void Initialize()
        {
        }
    }
}
