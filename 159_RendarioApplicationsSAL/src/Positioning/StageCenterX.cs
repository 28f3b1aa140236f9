/*
 * Exposes a floating-point control item measured as a Length through IStageCenterX;
 * ObjectModelControlItemFloat supplies its values.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Implementation of the IStageCenterXInterface.
    /// </summary>
    internal class StageCenterX : ObjectModelControlItemFloat<Length>, IStageCenterX
    {
        #region Constructor
        /// <summary>
        /// Only forwards the session and object name to the base.
        /// </summary>
        public StageCenterX(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
        #endregion
    }
}
