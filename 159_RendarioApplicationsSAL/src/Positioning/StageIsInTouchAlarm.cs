/*
 * Exposes a boolean object-model parameter through IStageIsInTouchAlarm, with all behaviour
 * inherited.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Implementation of the IStageIsInTouchAlarm interface
    /// </summary>
    internal class StageIsInTouchAlarm : ObjectModelParameterBoolean, IStageIsInTouchAlarm
    {
        #region Constructor
        /// <summary>
        /// Only forwards the session and object name to the base.
        /// </summary>
        public StageIsInTouchAlarm(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
        #endregion
    }
}
