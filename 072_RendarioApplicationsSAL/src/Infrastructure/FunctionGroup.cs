using System.Linq;
using Rendario.XT.Common.gen;
using RendarioGen = Rendario.XT.Imaging.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// This class contains data for a function group.
    /// </summary>
    public abstract class FunctionGroup : IFunctionGroup
    {
        /// <summary>
        /// Reference to the top level SAL instance holding the function group.
        /// </summary>
        private readonly ISessionInformation sessionInfo;
        /// <summary>
        /// This stays null until Initialize(IMicroscope) or the MicroscopeParent setter assigns it.
        /// </summary>
        protected IMicroscope microscopeParent;

        /// <summary>
        /// Each function group class must implement its own initialization.
        /// This should be performed when a function group is initialized by the SAL
        /// with the microscope as an argument.
        /// </summary>
        protected abstract void Initialize();

        protected FunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            Configuration = configuration;
            this.sessionInfo = sessionInfo;
        }

        public ISALConfiguration Configuration { get; }

        public ISessionInformation SessionInfo
        {
            get { return sessionInfo; }
        }

        public IMicroscope MicroscopeParent
        {
            set { microscopeParent = value; }
        }

        /// <summary>
        /// SAL internal method only.
        /// Call this method from SAL only. It won't mean anything if you call it and you will break the SAL. 
        /// This method is not in the SAL interface.
        /// This implementation will initialize the function group.
        /// </summary>
        public void Initialize(IMicroscope microscope)
        {
            // The parent is assigned before the abstract Initialize runs, so subclasses can use
            // microscopeParent there.
            microscopeParent = microscope;
            Initialize();
        }
    }
}
