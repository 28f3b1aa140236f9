using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Provides utility class for executing multiple complete frame actions. This is needed since method 
    /// execution order nor consistency of invokable methods is not guaranteed, thus on client side we 
    /// cannot perform multiple complete frame actions in parallel.
    /// </summary>
    class OMObjectMultipleCompleteFrameActionFacade : ObjectModelObject, IFrameAction
    {
        /// <summary>
        /// Stored separately from the base object name but never read in this class.
        /// </summary>
        private readonly string objectName;

        /// <summary>
        /// Represents an action in the object model that can do the job of multiple complete frame actions.
        /// </summary>
        private readonly IFrameAction frameAction;

        /// <summary>
        /// The base wrapper and the parallel action are both bound to the same object name.
        /// </summary>
        public OMObjectMultipleCompleteFrameActionFacade(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            this.objectName = objectName;
            this.frameAction = new OMObjectParallelCompleteFrameAction(sessionInfo, objectName);
        }

        /// <summary>
        /// Forwards the call unchanged; all sequencing and error mapping happen in the parallel
        /// action.
        /// </summary>
        public void Execute(ICollection<IImageDataSource> datasources, int numberOfFrames)
        {
            frameAction.Execute(datasources, numberOfFrames);
        }

        public void Abort()
        {
            this.frameAction.Abort();
        }
    }
}
