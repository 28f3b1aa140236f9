/*
 * An object-model action, bound by name, that always reports itself as unavailable.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Imaging
{
    internal class OMObjectMultipleGrabFrameAction2 : ObjectModelAction
    {
        public OMObjectMultipleGrabFrameAction2(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName) { }

        #region Class Function

        /// <summary>
        /// Checks if the API is available.
        /// </summary>
        public override bool IsAvailable
        {
            // This is constant regardless of session or object name, so
            // DataSourceCombinationCheck.IsAvailable also reads false.
            get { return false; }
        }

        #endregion
    }
}
