/*
 * Exposes a boolean object-model parameter through ICapProbeMovesEnabled, with all behaviour
 * inherited from ObjectModelParameterBoolean.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Implementation of the <see cref="ICapProbeMovesEnabled"/> interface.
    /// </summary>
    internal class CapProbeMovesEnabled : ObjectModelParameterBoolean, ICapProbeMovesEnabled
    {
        #region Constructor
        /// <summary>
        /// Only forwards the session and object name to the base.
        /// </summary>
        public CapProbeMovesEnabled(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
        #endregion
    }
}
