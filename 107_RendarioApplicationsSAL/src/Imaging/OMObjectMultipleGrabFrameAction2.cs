/*
 * Represents the object-model action for grabbing one frame from several data sources at once.
 * Session and object name are passed straight to ObjectModelAction, and availability is overridden
 * to report false regardless of the base.
 */
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// This type represents the MultipleGrabFrameAction object in SAL.
    /// </summary>
    internal class OMObjectMultipleGrabFrameAction2 : ObjectModelAction
    {
        public OMObjectMultipleGrabFrameAction2(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public override bool IsAvailable
        {
            get
            {
                return false;
                
            }
        }

        public bool CanGrabSingleFrame(IReadOnlyCollection<IImageDataSource> dataSources)
        {
            throw new System.NotImplementedException();
        }
    }
}
