/*
 * Exposes a floating-point control item measured as a Length through IStageCenterY, with all
 * behaviour inherited.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Implementation of the IStageCenterYInterface
    /// </summary>
    internal class StageCenterY : ObjectModelControlItemFloat<Length>, IStageCenterY
    {
        #region Constructor
        /// <summary>
        /// Only forwards the session and object name to the base.
        /// </summary>
        public StageCenterY(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
        #endregion
    }
}
