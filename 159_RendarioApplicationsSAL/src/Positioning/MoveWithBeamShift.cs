/*
 * Exposes a boolean object-model parameter through IMoveWithBeamShift, with all behaviour
 * inherited from ObjectModelParameterBoolean.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Implementation of the IMoveWithBeamShiftInterface.
    /// </summary>
    internal class MoveWithBeamShift : ObjectModelParameterBoolean, IMoveWithBeamShift
    {
        #region Constructor
        /// <summary>
        /// Only forwards the session and object name to the base.
        /// </summary>
        public MoveWithBeamShift(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
        #endregion
    }
}
