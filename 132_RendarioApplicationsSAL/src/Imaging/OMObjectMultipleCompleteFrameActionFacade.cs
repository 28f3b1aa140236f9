using System.Collections.Generic;
using System.Linq;

using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Represents an IFrameAction object in the xT object model that can be
    /// used to acquire a series of images from several detectors at the same time.
    /// </summary>
    /// <remarks>
    /// This class serves as an interface facade for
    /// <see cref="Rendario.Applications.SAL.Imaging.OMObjectParallelCompleteFrameAction"/> class.
    /// </remarks>
    internal class OMObjectMultipleCompleteFrameActionFacade : ObjectModelObject, IFrameAction
    {
        private readonly string objectName;
        readonly IFrameAction frameAction;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="sessionInfo">The current xT session information.</param>
        /// <param name="objectName">The key of the object in the object model that
        /// can be accessed with the specified session.</param>
        public OMObjectMultipleCompleteFrameActionFacade(
            ISessionInformation sessionInfo, string objectName
            )
            : base(sessionInfo, objectName)
        {
            this.objectName = objectName;
            frameAction = new OMObjectParallelCompleteFrameAction(sessionInfo, objectName);
        }

        #region IFrameAction members

        /// <summary>
        /// Delegates to the parallel action, which stops imaging on each source first and blocks
        /// until every frame action ends.
        /// </summary>
        public void Execute(ICollection<IImageDataSource> datasources, int numberOfFrames)
        {
            frameAction.Execute(datasources, numberOfFrames);
        }

        /// <summary>
        /// Forwards to the wrapped action's abort.
        /// </summary>
        public void Abort()
        {
            frameAction.Abort();
        }
        #endregion
    }
}
