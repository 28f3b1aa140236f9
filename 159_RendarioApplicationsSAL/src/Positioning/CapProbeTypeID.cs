/*
 * Exposes a string-state control item of the object model through ICapProbeTypeID;
 * ObjectModelControlItemStringState supplies every behaviour.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Implementation of the <see cref="Rendario.Applications.SAL.ICapProbeTypeID"/> interface.
    /// </summary>
    internal class CapProbeTypeID : ObjectModelControlItemStringState, ICapProbeTypeID
    {
        #region Constructor
        /// <summary>
        /// Only forwards the session and object name to the base.
        /// </summary>
        public CapProbeTypeID(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
        #endregion
    }
}
