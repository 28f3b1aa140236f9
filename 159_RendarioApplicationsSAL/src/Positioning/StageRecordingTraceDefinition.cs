/*
 * Exposes a string object-model parameter through IStageRecordingTraceDefinition;
 * ObjectModelParameterString supplies all value handling.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Implementation of the <see cref="IStageRecordingTraceDefinition"/> interface.
    /// </summary>
    internal class StageRecordingTraceDefinition : ObjectModelParameterString, IStageRecordingTraceDefinition
    {
        #region Constructor
        /// <summary>
        /// Only forwards the session and object name to the base.
        /// </summary>
        public StageRecordingTraceDefinition(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
        #endregion
    }
}
