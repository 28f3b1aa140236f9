using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Represents a MultipleGrabFrame OM object, which handles multiple data sources.
    /// </summary>
    partial class OMObjectMultipleGrabFrameAction2 : ObjectModelAction
    {
        public OMObjectMultipleGrabFrameAction2(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public override bool IsAvailable
        {
            // This is always reported as unavailable, so IsAvailable of the combination check is
            // always false.
            get { return false; }
        }
    }
}
