/*
 * Exposes a named multiple-complete-frame action as IFrameAction by passing every call to an
 * OMObjectParallelCompleteFrameAction built with the same session and object name.
 */
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata.Quantities;

namespace Rendario.Applications.SAL.Imaging
{
    class OMObjectMultipleCompleteFrameActionFacade : ObjectModelObject, IFrameAction
    {
        private readonly string objectName;
        private readonly IFrameAction frameAction;

        public OMObjectMultipleCompleteFrameActionFacade(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            this.objectName = objectName;
            // All of Execute's and Abort's work happens in this inner action, which is created
            // once per facade.
            frameAction = new OMObjectParallelCompleteFrameAction(sessionInfo, objectName);
        }

        public void Execute(ICollection<IImageDataSource> datasources, int numberOfFrames)
        {
            frameAction.Execute(datasources, numberOfFrames);
        }

        public void Abort()
        {
            frameAction.Abort();
        }


    }
}
