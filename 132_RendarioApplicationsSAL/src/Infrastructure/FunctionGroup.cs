/*
 * Base class for function groups that keeps the configuration, session and owning microscope.
 * Initialize(IMicroscope) stores the microscope before calling the derived Initialize(), so
 * derived classes can use microscopeParent while they set themselves up.
 */
namespace Rendario.Applications.SAL.Infrastructure
{
    public abstract class FunctionGroup : IFunctionGroup
    {
        protected FunctionGroup(
            ISALConfiguration configuration,
            ISessionInformation sessionInfo
            )
        {
            Configuration = configuration;
            this.sessionInfo = sessionInfo;
        }


        public ISALConfiguration Configuration { get; }


        public ISessionInformation SessionInfo
        {
            get { return sessionInfo; }
        }


        /// <summary>
        /// Setter only: it replaces the parent without running Initialize().
        /// </summary>
        public IMicroscope MicroscopeParent
        {
            set { microscopeParent = value; }
        }

        private readonly ISessionInformation sessionInfo;

        protected IMicroscope microscopeParent;


        #region IFunctionGroup Members

        public void Initialize(IMicroscope microscope)
        {
            microscopeParent = microscope;
            // Must follow the assignment above, because derived Initialize() implementations may
            // read microscopeParent.
            Initialize();
        }

        #endregion

        protected abstract void Initialize();
    }
}
